/*
 * Boots the game. Start builds PublicData, reads each table from 读取道具 to 商城出售 in enum order, and
 * creates MissionData. It then loads the chosen role and the endless high score from PlayerPrefs
 * and fills the endless draw text. It opens the main menu, or the first role-selection screen when
 * no role was ever saved. Most state sits in static fields, so other scenes read it through GodBLL
 * and ins. One-time purchase flags are kept as the bare presence of a PlayerPrefs key, written by
 * SaveOnce and tested with HasKey.
 */
using UnityEngine;
using System.Collections.Generic;
using dradevan;
using dradevan.Role;
using dradevan.Share;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 游戏的入口：读表、读存档、打开第一个界面
/// </summary>
public class GodBLL : MonoBehaviour
{
    public enum Enum_MissionType_Load
    {
        日常任务,
        成就相关,
    }

    public static GodBLL ins;
    public static PublicData publicData;
    public static MissionData missionData;

    public static RoleData.NSNS_FormType formType_NSNS = RoleData.NSNS_FormType.Lgn;
    public static RoleData.NSNS_RoleType roleType_NSNS = RoleData.NSNS_RoleType.Yusheng;
    public static Enum_RoleType roleTypeInGame = Enum_RoleType.Lgn;
    public static Enum_Quality quality = Enum_Quality.High;
    public static Enum_GameState gameState = Enum_GameState.Game_Running;
    public static Enum_RenderSetting renderSetting;

    public static bool isSerData_ShangCheng = false;
    /// <summary>
    /// Mirrors the saved KeyHighMeter value; AccountRoot_Endless compares against it before it
    /// calls SaveHighScore.
    /// </summary>
    public static int HighMeter = 0;
    public static bool isGameStartView = false;
    /// <summary>
    /// Set by GameMainBLL.Pause and cleared by Resume and by GameMainBLL.OnDestroy; PlayerManager
    /// skips touch input while it is set.
    /// </summary>
    public static bool isPause = false;

    /// <summary>
    /// 冲客等级 1~5
    /// </summary>
    public static int iChongkeLevel = 1;

    public Enum_MissionType_Load enum_MissionType_Load;

    /// <summary>
    /// 服务器开启的活动
    /// </summary>
    public List<int> List_Active_ser = new List<int>() { 101 };

    /// <summary>
    /// 无尽模式可抽取的七个道具（道具表 id）
    /// </summary>
    public int[] arrItemID_Endless = new int[] { 10001, 10002, 10003, 10004, 10005, 10006, 10007 };

    public AnchorRT2 anchorRT;
    public AnchorLT2 anchorLT;

    //钻石商城：基础钻石，赠送钻石，人民币，回馈钻石，-，是否出售（第 0 行为激情回馈）
    public string[,] ShangCheng_ZuanShi_Data = new string[,]
    {
        { "0", "0", "5", "500", "0", "0" },
        { "60", "0", "6", "0", "0", "1" },
        { "180", "20", "18", "0", "0", "1" },
        { "500", "80", "50", "0", "0", "1" },
    };

    //金币商城：显示金币，赠送金币，钻石价格，实际金币
    public string[,] ShangCheng_JinBi_Data = new string[,]
    {
        { "1000", "0", "10", "1000" },
        { "5000", "500", "45", "5500" },
        { "12000", "2000", "100", "14000" },
    };

    public string[] strIconName = new string[] { "zuanshi_1", "zuanshi_2", "zuanshi_3" };
    public string[] strIconNameBg = new string[] { "di_1", "di_2", "di_3" };
    public string[] strIconName_jinbi = new string[] { "jinbi_1", "jinbi_2", "jinbi_3" };
    public string[] strIconNameBg_jinbi = new string[] { "di_1", "di_2", "di_3" };

    void Awake()
    {
        ins = this;
    }

    void Start()
    {
        publicData = new PublicData();

        Read_Data read = new Read_Data();
        // Steps through each enum value from 读取道具 to 商城出售 as an integer, passing the value's name
        // as the table name.
        for (Read_Data.Enum_ReadType type = Read_Data.Enum_ReadType.读取道具; type <= Read_Data.Enum_ReadType.商城出售; type++)
        {
            read.ReadData_BTB(type.ToString(), type);
        }

        missionData = new MissionData();

        LoadSaveData();
        // Needs the item table read above, since each endless item id is looked up in publicData.
        InitItemText_Endless();

        // The same key serves as the saved role and as the first-run marker; LoadSaveData reads it
        // as the role, with the current roleType_NSNS as the default.
        if (PlayerPrefs.HasKey(Enum_PlayerPrefsKey.KeySelectRoleFirst.ToString()))
        {
            LoadMainMenu();
        }
        else
        {
            ConstTools.NewPrefab("FirstSelectRoleRoot", Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
        }
    }

    /// <summary>
    /// 读取存档
    /// </summary>
    void LoadSaveData()
    {
        roleType_NSNS = (RoleData.NSNS_RoleType)PlayerPrefs.GetInt(Enum_PlayerPrefsKey.KeySelectRoleFirst.ToString(), (int)roleType_NSNS);
        HighMeter = PlayerPrefs.GetInt(Enum_PlayerPrefsKey.KeyHighMeter.ToString(), 0);
    }

    /// <summary>
    /// 无尽模式抽奖的文字：0 图标，1 图标底，2 文字，3 道具编号
    /// </summary>
    void InitItemText_Endless()
    {
        // The table is sized by arrItemID_Endless, so changing that array changes the column
        // count; if Get_DaoJu_Node returns null for an id, reading node.iconName throws.
        Text.arrItemText_Endless = new string[4, arrItemID_Endless.Length];
        for (int i = 0; i < arrItemID_Endless.Length; i++)
        {
            DaoJu_Node node = publicData.Get_DaoJu_Node(arrItemID_Endless[i]);
            Text.arrItemText_Endless[0, i] = node.iconName;
            Text.arrItemText_Endless[1, i] = node.iconName_bg;
            Text.arrItemText_Endless[2, i] = node.textName;
            Text.arrItemText_Endless[3, i] = node.enumIndex.ToString();
        }
    }

    public static int GetTypeName(Enum_RoleType roleType)
    {
        // Maps the role enum to a 1-based number, so enum value 0 gives 1.
        return (int)roleType + 1;
    }

    public static int GetChongkeLevel()
    {
        return iChongkeLevel;
    }

    public static void SetRenderSetting(Enum_RenderSetting setting)
    {
        renderSetting = setting;
        Debug.Log("渲染设置: " + setting);
    }

    /// <summary>
    /// 主菜单
    /// </summary>
    public void LoadMainMenu()
    {
        ConstTools.NewPrefab("SelectStageRoot", Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
    }

    /// <summary>
    /// 保存无尽模式最高纪录
    /// </summary>
    public void SaveHighScore(int meter)
    {
        // Updates the static copy first, so later comparisons in the same session see the new
        // record without rereading PlayerPrefs.
        HighMeter = meter;
        PlayerPrefs.SetInt(Enum_PlayerPrefsKey.KeyHighMeter.ToString(), meter);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 加载左上、右上的信息栏
    /// </summary>
    public void LoadTop_LR(Transform transLT, AnchorLT2.Enum_LT_TYPE typeLT, Transform transRT, AnchorRT2.Enum_RT_TYPE typeRT)
    {
        if (transLT != null)
        {
            // Each bar is loaded only when its parent is non-null, so a caller passes null to skip
            // a side; the type is set on the new component right after loading.
            ConstTools.LoadNewPrefab("AnchorLT2", Enum_PrefabType.UI, transLT).GetComponent<AnchorLT2>().typeLT = typeLT;
        }
        if (transRT != null)
        {
            ConstTools.LoadNewPrefab("AnchorRT2", Enum_PrefabType.UI, transRT).GetComponent<AnchorRT2>().typeRT = typeRT;
        }
    }

    /// <summary>
    /// 激情回馈还没有买过
    /// </summary>
    public bool isFirst_HuiKui()
    {
        // These checks test only whether the key exists, never its value, so any stored value
        // marks the offer as used.
        return !PlayerPrefs.HasKey(Enum_PlayerPrefsKey.KeyFirst_HuiKui.ToString());
    }

    /// <summary>
    /// 全明星冲客还没有解锁
    /// </summary>
    public bool isFirst_JieSuo_QMX()
    {
        return !PlayerPrefs.HasKey(Enum_PlayerPrefsKey.KeyFirst_JieSuo_QMX.ToString());
    }

    /// <summary>
    /// 还没有充值过（首充双倍）
    /// </summary>
    public bool isFirst_ShouChong()
    {
        return !PlayerPrefs.HasKey(Enum_PlayerPrefsKey.KeyFirst_ShouChong.ToString());
    }

    public void SaveOnce_HuiKui()
    {
        SaveOnce(Enum_PlayerPrefsKey.KeyFirst_HuiKui);
    }

    public void SaveFirst_ShouChong()
    {
        SaveOnce(Enum_PlayerPrefsKey.KeyFirst_ShouChong);
    }

    public void SaveFirst_JieSuo_QMX()
    {
        SaveOnce(Enum_PlayerPrefsKey.KeyFirst_JieSuo_QMX);
    }

    void SaveOnce(Enum_PlayerPrefsKey key)
    {
        // Writes 1 and saves at once; calling it again changes nothing, since only the key's
        // existence is read.
        PlayerPrefs.SetInt(key.ToString(), 1);
        PlayerPrefs.Save();
    }
}
