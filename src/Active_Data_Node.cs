/// <summary>
/// 活动表的一行
/// </summary>
public class Active_Data_Node
{
    public string[] strStageStarData;

    /// <summary>
    /// 活动编号
    /// </summary>
    public int iID;

    /// <summary>
    /// 活动名
    /// </summary>
    public string strName;

    /// <summary>
    /// 活动需要的数量（第 8 列）
    /// </summary>
    public int iNeedNum;

    public void ParseActivityData()
    {
        iID = int.Parse(strStageStarData[0]);
        strName = strStageStarData[1];
        iNeedNum = int.Parse(strStageStarData[8]);
    }
}
