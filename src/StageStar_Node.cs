/// <summary>
/// 关卡评星表的一行
/// </summary>
public class StageStar_Node
{
    public string[] strStageStarData;
}
