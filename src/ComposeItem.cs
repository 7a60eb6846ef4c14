using UnityEngine;

/// <summary>
/// 合成格子（Grid）里的物品。
/// </summary>
public class ComposeItem : MonoBehaviour
{
}
