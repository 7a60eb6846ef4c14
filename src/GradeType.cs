/// <summary>
/// 主人房物品所在的层：one地毯层，two家具层，three摆件层。
/// </summary>
public enum GradeType
{
    one,
    two,
    three
}
