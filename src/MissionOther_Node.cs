/// <summary>
/// 额外任务表的一行
/// </summary>
public class MissionOther_Node
{
    public enum Enum_Finshed_Type
    {
        None,
    }

    public string str_MissionId;
    public string str_MissionType;
    public string str_TextShow;
    public string enumType;
    public string strIndex;
    public int i_num_finshed;
    public int i_num_curr;
    public Enum_Finshed_Type enum_finshed_type;

    /// <summary>
    /// 说明文字 X 前后的两段
    /// </summary>
    public string strWord_Front;
    public string strWord_Back;

    /// <summary>
    /// Takes the description already split around X, with the first piece as the front text and the
    /// second, if any, as the back; one piece gives an empty back, and an empty array throws.
    /// </summary>
    public void SetWord(string[] strs)
    {
        strWord_Front = strs[0];
        strWord_Back = strs.Length > 1 ? strs[1] : string.Empty;
    }
}
