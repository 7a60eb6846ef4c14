/// <summary>
/// 主人房物品分类：家具，家电，装饰，其他（F、A、D、O四栏）。
/// </summary>
public enum MGridType
{
    FType,
    AType,
    DType,
    OType
}
