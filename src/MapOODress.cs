/// <summary>
/// RayLineTest拼接湖面时比较的装饰物种类。
/// </summary>
public static class MapOODress
{
    public const MapDressType Land = MapDressType.ShuCai_0;
}
