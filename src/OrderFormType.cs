/// <summary>
/// 任务种类，顺序同SixTypeNum的计数字段。
/// </summary>
public enum OrderFormType
{
    /// <summary>
    /// These values index renwuStrs and are drawn by Random.Range(0, 5), so keep exactly five in
    /// this order.
    /// </summary>
    plantCropType,//种植农作物
    getCropType,//收获农作物
    feedLivestockType,//喂养牲畜
    getLivestockType,//获得制品
    disVariaType//铲除替代物
}
