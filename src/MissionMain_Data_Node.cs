/// <summary>
/// 主线任务表的一行
/// </summary>
public class MissionMain_Data_Node
{
    /// <summary>
    /// One table row kept as raw text cells, read by column index.
    /// </summary>
    public string[] strMissionMainData;
}
