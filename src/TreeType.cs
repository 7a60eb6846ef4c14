/// <summary>
/// 果树种类。数值就是ResManager.treeSprites的下标（见ResManager.IELS与TreeItem.DataOfDifferType）。
/// </summary>
public enum TreeType
{
    /// <summary>
    /// Reordering or inserting members shifts every later sprite index.
    /// </summary>
    pingGuo,//苹果
    keKe,//椰子
    huoLongGuo,//火龙果
    mangGuo,//芒果
    renSheng//人参果
}
