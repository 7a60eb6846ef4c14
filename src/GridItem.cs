using UnityEngine;

/// <summary>
/// 格子（Grid）里的物品。
/// </summary>
public class GridItem : MonoBehaviour
{
}
