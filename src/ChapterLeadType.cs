/// <summary>
/// 引导章节编号，传给UIController.StartLead。
/// </summary>
public enum ChapterLeadType
{
    Fangzi = 8//精灵屋章节
}
