/// <summary>
/// 卡片种类（CardItemInfo.cardType）。现有代码没有用到任何一个值。
/// </summary>
public enum CardType
{
}
