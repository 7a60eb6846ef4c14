/// <summary>
/// 仓库物品目录（StorehousePanel.goodsDic）里一种物品的信息：图片所在的预制体和出售单价。
/// </summary>
public class GoodsInfo
{
    public string imagePath;//带SpriteRenderer的预制体路径
    public int priceCoinNum;//卖出一个得到的金币

    public GoodsInfo(string _imagePath, int _priceCoinNum)
    {
        imagePath = _imagePath;
        priceCoinNum = _priceCoinNum;
    }
}
