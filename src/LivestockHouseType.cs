/// <summary>
/// 畜牧棚种类。数值就是livestockHuoseSprites、lovestockSprites的下标和GameController.livestockHouseUpgrade的行号
/// （见ResManager.IELS与LivestockHouseItem.OnEnable），与卡片313到318的顺序一致。
/// </summary>
public enum LivestockHouseType
{
    chickenHouse,
    cowHouse,
    beeHouse,
    pigHouse,
    sheepHouse,
    alpacaHouse
}
