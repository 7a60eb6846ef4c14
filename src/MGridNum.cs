/// <summary>
/// 主人房物品占用的格子大小，顺序同FADOItem与MGridItem的switch。
/// </summary>
public enum MGridNum
{
    OneOne,
    OneTwo,
    OneThree,
    OneFour,
    TwoTwo,
    TwoThree,
    FourFour
}
