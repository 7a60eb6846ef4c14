/// <summary>
/// 工具种类，顺序同ToolS.Type的switch。
/// </summary>
public enum ToolType
{
    sickle,//镰刀
    basket,//篮子
    saw,//锯子
    scoop,//铲子
    animTool//收集动物制品
}
