/// <summary>
/// 小动物种类（鸡，牛，猪，羊，羊驼），顺序同Livestock.livestockType的switch。
/// </summary>
public enum LivestockType
{
    /// <summary>
    /// Value 0; Chicken.Start also reads lovestockSprites at index 0.
    /// </summary>
    chicken,
    cow,
    pig,
    sheep,
    alpaca
}
