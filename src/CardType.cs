/// <summary>
/// 卡片种类（CardItemInfo.cardType）：决定卡片放在背包的哪一排，以及拖到农场上做什么。
/// 作物排：cropCard、treeCard；功能排：landCard、timeCard、moveCard、mapDressCard；
/// 畜牧排：livestockHouseCard、livestockCard、fodderCard。
/// </summary>
public enum CardType
{
    /// <summary>
    /// The numbers beside each member are card ids, not enum values. CardItem maps seed and tree
    /// ids by subtracting 200 and 212.
    /// </summary>
    cropCard,           //201-211 种子：种在耕地上
    treeCard,           //212-216 果树：种在空地上
    landCard,           //101 耕地：放在空地上
    timeCard,           //103-105 加速卡：作物、果树、动物、蜂箱
    moveCard,           //114 建筑移动卡
    mapDressCard,       //106-113 地图装饰物：放在空地上
    livestockHouseCard, //313-318 畜牧栏：放在空地上
    livestockCard,      //301-306 小动物：放进同类的栏
    fodderCard          //307-312 饲料：喂同类饿了的小动物
}
