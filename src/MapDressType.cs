/// <summary>
/// 地图装饰物种类。0是湖面（RecoverBut、RotateBut以0判断湖面），只有ShuCai_0带水面子物体W。
/// </summary>
public enum MapDressType
{
    ShuCai_0,
    Srfc
}
