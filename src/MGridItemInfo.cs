using System;

/// <summary>
/// 主人房物品（家具、家电、装饰、其他）的信息，ResManager建目录，背包按格子存档。
/// </summary>
[Serializable]
public class MGridItemInfo
{
    public int itemId;
    public string name;
    public string imagePath;//卡片图片
    public string prePath;//预制体与层图片的文件名
    public int num;
    public string function;//说明，与CardItemInfo.function同位
    public MGridType mGridType;
    public MGridNum mGridNum;
    public int price;
    public GradeType gradeType;
    public bool canUpPlace;//上面能否再放摆件
    public int colorNum;//颜色款式数量，只有每组第一件有值

    public MGridItemInfo(int _itemId, string _name, string _imagePath, string _prePath, int _num, string _function, MGridType _mGridType, MGridNum _mGridNum, int _price, GradeType _gradeType, bool _canUpPlace, int _colorNum)
    {
        itemId = _itemId;
        name = _name;
        imagePath = _imagePath;
        prePath = _prePath;
        num = _num;
        function = _function;
        mGridType = _mGridType;
        mGridNum = _mGridNum;
        price = _price;
        gradeType = _gradeType;
        canUpPlace = _canUpPlace;
        colorNum = _colorNum;
    }
}
