/// <summary>
/// 道具表的一行
/// </summary>
public class DaoJu_Node
{
    public int itemId;
    public int iType;
    /// <summary>
    /// GodBLL.InitItemText_Endless copies enumIndex, iconName, iconName_bg and textName into the
    /// endless draw text table.
    /// </summary>
    public int enumIndex;
    public int iZuanShi_LevelUp_Full;
    public int times_shiyong;
    public int iZuanShi_Sell;
    public string textName;
    public string iconName_bg;
    public string text_miaoShu;
    public string text_piaoZi;
    public string enum_name;
    public string iconName;
    public string roleType_level;
    public int[] jinbi_up;
    public float[] timeDelay;
    public float timeDelay_LevelUp;
    /// <summary>
    /// PayALL.GiveLiBao reads id_libao, num_libao and enum_libao in parallel by id_libao's length,
    /// so the other two must be at least that long.
    /// </summary>
    public string[] id_libao;
    public int[] num_libao;
    public int[] enum_libao;
    public int[] iValueRan;
}
