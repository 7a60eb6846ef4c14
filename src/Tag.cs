/// <summary>
/// 游戏物体标识和名称
/// </summary>
public static class Tag
{
    /// <summary>
    /// [物体]一级土地--作物用
    /// </summary>
    public static string cropLand = "CropLand";
    /// <summary>
    /// [物体]一级土地--畜牧物用
    /// </summary>
    public static string livestockLand = "LivestockLand";
    /// <summary>
    /// [物体]一级土地--树木用
    /// </summary>
    public static string treeLand = "TreeLand";
    /// <summary>
    /// [UI]放保护卡的网格
    /// </summary>
    public static string gridItem = "GridItem";
    /// <summary>
    /// [UI]保护卡
    /// </summary>
    public static string cardItem = "CardItem";
    /// <summary>
    /// [UI]放作物的网格
    /// </summary>
    public static string grid = "Grid";
    /// <summary>
    /// [UI]可选卡片
    /// </summary>
    public static string card = "Card";
    /// <summary>
    /// [UI]即将销毁的物体
    /// </summary>
    public static string willDestory = "WillDestory";
    /// <summary>
    /// [UI]果实
    /// </summary>
    public static string fruitCollider = "FruitCollider";
    /// <summary>
    /// [UI]放置产品物体
    /// </summary>
    public static string oGrid = "OGrid";
    /// <summary>
    /// These fields are public static and not readonly. Any code can reassign one at runtime, and
    /// every later use then sees the new string.
    /// </summary>
    public static string livestock = "Livestock";
    public static string alpaca = "Alpaca";//羊驼
    public static string bee = "Bee";
    public static string chicken = "Chicken";
    public static string cow = "Cow";
    public static string pig = "Pig";
    public static string sheep = "Sheep";
    public static string specialButton = "SpecialButton";
    public static string variaLand = "VariaLand";
    /// <summary>
    /// 灵气土地
    /// </summary>
    public static string spiritLand = "SpiritLand";
    ///<summary>
    ///灵气物体
    /// </summary>
    public static string spirit = "Spirit";
    /// <summary>
    /// 动画单位aus
    /// </summary>
    public static string au = "AU";
    /// <summary>
    /// A tag or name checked against these strings must match exactly, case included: "TCol" and
    /// "tcol" differ.
    /// </summary>
    public static string tCol = "TCol";
    public static string oOD = "OOD";


}
