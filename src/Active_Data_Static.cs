/// <summary>
/// 活动需要的条件
/// </summary>
public class Active_Data_Static
{
    public static Active_Data_Static ins = new Active_Data_Static();

    /// <summary>
    /// 需要进入游戏的次数
    /// </summary>
    public int enterGameTimes_Need;

    /// <summary>
    /// 需要的星数
    /// </summary>
    public int starsNum_Need;
}
