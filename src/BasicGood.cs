/// <summary>
/// 仓库物品的ID。
/// </summary>
public enum BasicGood
{
    deadWood = 26//枯木
}
