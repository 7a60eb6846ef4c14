using System;

/// <summary>
/// 仓库一个格子里存放的物品和数量，以格子名为Key存在StorehousePanel.goodsGridItem。
/// </summary>
[Serializable]
public class GoodsGridItemInfo
{
    public int itemId;
    public int goodNum;

    public GoodsGridItemInfo(int _itemId, int _goodNum)
    {
        itemId = _itemId;
        goodNum = _goodNum;
    }
}
