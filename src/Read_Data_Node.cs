/// <summary>
/// 商城出售表、钻石掉落表的一行
/// </summary>
public class Read_Data_Node
{
    public string[] strStageStarData;

    /// <summary>
    /// 掉落编号
    /// </summary>
    public int iID;

    /// <summary>
    /// 掉落的钻石数量
    /// </summary>
    public int iZuanShiNum;

    /// <summary>
    /// 掉落概率
    /// </summary>
    public float fRate;

    public void ParseGemData()
    {
        iID = int.Parse(strStageStarData[0]);
        iZuanShiNum = int.Parse(strStageStarData[1]);
        fRate = float.Parse(strStageStarData[2], System.Globalization.CultureInfo.InvariantCulture);
    }
}
