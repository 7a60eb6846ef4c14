using UnityEngine;

/// <summary>
/// 仓库格子（Grid）里的物品。
/// </summary>
public class GoodsItem : MonoBehaviour
{
}
