/*
 * Keeps the player's saved counts and the parsed table rows. Item counts live in PlayerPrefs under
 * the key KeyItemNum followed by the item's enum number. Gold and achievement points each have one
 * key, and diamonds are the item count of xiaozuanshi. Every write is followed by
 * PlayerPrefs.Save. Nothing here fills the lists; the Clear methods empty them. The ChangeItemNum
 * overload that takes a table id can only resolve that id while list_DaoJu_EachOf holds rows.
 */
using UnityEngine;
using System.Collections.Generic;
using dradevan;
using dradevan.Item;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 玩家数据与表数据（道具数量、钻石、金币存于 PlayerPrefs）
/// </summary>
public class PublicData
{
    /// <summary>
    /// Each member's number is the column index into fRoleSpecial, so the member order must match
    /// the table's columns.
    /// </summary>
    public enum Enum_PlayerSpecial
    {
        Special_CiTie,
        Special_DoubleGold,
    }

    /// <summary>
    /// 角色属性 [角色类型 1~4, 等级-1]：1 磁铁时间，2 护盾时间，3 能量保持，4 怒气增加
    /// </summary>
    public static float[,] fRoleAttribute = new float[,]
    {
        { 0, 0, 0, 0, 0 },
        { 0.5f, 1f, 1.5f, 2f, 3f },
        { 0.5f, 1f, 1.5f, 2f, 3f },
        { 0.5f, 1f, 1.5f, 2f, 3f },
        { 1f, 2f, 3f, 4f, 5f },
    };

    /// <summary>
    /// 各形态的特长 [形态, 特长]：增加的道具时间
    /// </summary>
    private float[,] fRoleSpecial = new float[,]
    {
        { 0, 2f },
        { 2f, 0 },
        { 0, 0 },
        { 0, 0 },
    };

    public LiBaoPushBLL liBaoPushBLL = new LiBaoPushBLL();

    public List<Read_Data_Node> list_ShangCheng_DaoJu_Data_NB = new List<Read_Data_Node>();
    public List<MissionMain_Data_Node> list_Mission_Main = new List<MissionMain_Data_Node>();
    public List<Active_Data_Node> List_Active_Data_ZhuanPan = new List<Active_Data_Node>();
    public List<Read_Data_Node> List_ZuanShi_Data = new List<Read_Data_Node>();
    public List<Active_Data_Node> List_Active_Data_Drop = new List<Active_Data_Node>();
    public List<Active_Data_Node> List_Active_Data = new List<Active_Data_Node>();
    public StageStar_Node StageStar_Node_Teach;
    public List<StageStar_Node> List_JiangLi_Stage = new List<StageStar_Node>();
    public List<MissionOther_Node> list_Mission_Other = new List<MissionOther_Node>();
    public List<DaoJu_Node> list_DaoJu_ShengJi = new List<DaoJu_Node>();
    public List<DaoJu_Node> list_DaoJu_ChuShou = new List<DaoJu_Node>();
    public List<DaoJu_Node> list_DaoJu_LiBao = new List<DaoJu_Node>();
    /// <summary>
    /// Get_DaoJu_Node searches only this list, so a table-id lookup fails for any id that is not
    /// here.
    /// </summary>
    public List<DaoJu_Node> list_DaoJu_EachOf = new List<DaoJu_Node>();

    /// <summary>
    /// 是否存有主线任务进度
    /// </summary>
    public bool isHave_MissionMain;

    #region 道具数量
    public int GetItemNum(Enum_ItemID id)
    {
        // The key is the enum name followed by the number, e.g. id 3 reads "KeyItemNum3". A key
        // that was never written reads as 0.
        return PlayerPrefs.GetInt(Enum_PlayerPrefsKey.KeyItemNum.ToString() + (int)id, 0);
    }

    public void ChangeItemNum(Enum_ItemID id, int num)
    {
        // Floored at zero rather than refused: holding 2 and passing -5 stores 0.
        int total = Mathf.Max(GetItemNum(id) + num, 0);
        PlayerPrefs.SetInt(Enum_PlayerPrefsKey.KeyItemNum.ToString() + (int)id, total);
        // Writes to storage on every change, so each call costs one save.
        PlayerPrefs.Save();
        Debug.Log("道具 " + id + " 数量: " + total);
    }

    /// <summary>
    /// 按道具表 id 改变道具数量
    /// </summary>
    public void ChangeItemNum(int itemId, int num)
    {
        DaoJu_Node node = Get_DaoJu_Node(itemId);
        // An unknown id is logged and ignored, and no count changes.
        if (node == null)
        {
            Debug.LogError("道具表中没有: " + itemId);
            return;
        }
        // The row's enumIndex turns the table id into the Enum_ItemID that keys the saved count.
        ChangeItemNum((Enum_ItemID)node.enumIndex, num);
    }

    public DaoJu_Node Get_DaoJu_Node(int itemId)
    {
        // Linear search that returns the first row with a matching itemId, or null when none
        // matches or the list is empty.
        return list_DaoJu_EachOf.Find(node => node.itemId == itemId);
    }

    /// <summary>
    /// 道具组换成其中的道具与数量
    /// </summary>
    public void Form_NewItemGroup_To_Item(DaoJu_Node node, ref int id, ref int num)
    {
        // A node with no group entries leaves id and num as the caller passed them.
        if (node.id_libao == null || node.id_libao.Length == 0)
        {
            return;
        }
        // Only the group's first entry is used. int.Parse throws if that text is not a whole
        // number.
        id = int.Parse(node.id_libao[0]);
        num = node.num_libao[0];
    }
    #endregion

    #region 钻石 金币 成就点
    /// <summary>
    /// 钻石
    /// </summary>
    public int attrGouYu
    {
        get { return GetItemNum(Enum_ItemID.xiaozuanshi); }
        // Setting becomes a delta: holding 10 and setting 25 adds 15. A negative target stores 0
        // through the clamp.
        set { ChangeItemNum(Enum_ItemID.xiaozuanshi, value - attrGouYu); }
    }

    /// <summary>
    /// 改变钻石数量，total 返回现有数量；isShowTip 时飘字提示
    /// </summary>
    public void Change_Num_ZuanShi(Enum_ItemID id, int num, bool isShowTip, ref int total)
    {
        ChangeItemNum(id, num);
        total = GetItemNum(id);
        // The tip shows only for gains; zero and losses stay silent.
        if (isShowTip && num > 0)
        {
            dradevan.Effect.PopupLabelBLL.ShowLabel(Vector3.zero, Text.Text_ZuanShi + " +" + num, Color.white);
        }
    }

    /// <summary>
    /// 金币
    /// </summary>
    public int attrJinBi
    {
        get { return PlayerPrefs.GetInt(Enum_PlayerPrefsKey.KeyJinBi.ToString(), 0); }
        set
        {
            // Stored as given, with no clamp as item counts have, so a negative value is kept.
            PlayerPrefs.SetInt(Enum_PlayerPrefsKey.KeyJinBi.ToString(), value);
            PlayerPrefs.Save();
        }
    }

    public void JinBi_Add(int num)
    {
        // Read, add and write through the property, which saves once. A negative num can take gold
        // below zero.
        attrJinBi += num;
    }

    /// <summary>
    /// 成就点
    /// </summary>
    public int attrChengJiu
    {
        get { return PlayerPrefs.GetInt(Enum_PlayerPrefsKey.KeyChengJiu.ToString(), 0); }
        set
        {
            PlayerPrefs.SetInt(Enum_PlayerPrefsKey.KeyChengJiu.ToString(), value);
            PlayerPrefs.Save();
        }
    }
    #endregion

    /// <summary>
    /// 角色特长增加的道具时间
    /// </summary>
    public float GetData_ByRoleSpecial(RoleData.NSNS_FormType formType, Enum_PlayerSpecial special)
    {
        // formType picks the row (0..3) and special picks the column (0..1). Nvchongke with
        // Special_DoubleGold gives 2, and Dama with Special_CiTie gives 2. Indexes outside the
        // table throw IndexOutOfRangeException.
        return fRoleSpecial[(int)formType, (int)special];
    }

    #region 礼包
    /// <summary>
    /// 打开礼包界面（预设 LiBao_礼包名）
    /// </summary>
    public new_LiBaoView_CS Click_LiBao_Push_2(Read_Data.Enum_ID_LiBao idLiBao)
    {
        // The prefab name is "LiBao_" plus the enum member's name. When no object comes back, null
        // is returned and no view is set up.
        Transform trans = ConstTools.NewPrefab("LiBao_" + idLiBao, Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
        if (trans == null)
        {
            return null;
        }
        new_LiBaoView_CS view = trans.GetComponent<new_LiBaoView_CS>();
        // The view is told its pack before it is returned to the caller.
        view.SetLiBao(idLiBao);
        return view;
    }

    public void Click_LiBao_Push(Read_Data.Enum_ID_LiBao idLiBao)
    {
        // Same as Click_LiBao_Push_2, but the view is discarded.
        Click_LiBao_Push_2(idLiBao);
    }
    #endregion

    #region 清空表数据
    /// <summary>
    /// Also empties the list that Get_DaoJu_Node searches, so table-id lookups fail until that list
    /// is refilled.
    /// </summary>
    public void ClearDaoJu_List()
    {
        list_DaoJu_ShengJi.Clear();
        list_DaoJu_ChuShou.Clear();
        list_DaoJu_LiBao.Clear();
        list_DaoJu_EachOf.Clear();
    }

    public void ClearMission_List()
    {
        list_Mission_Other.Clear();
    }

    public void ClearStageStar_Mission_List()
    {
        // The teaching row is reset together with the reward list.
        StageStar_Node_Teach = null;
        List_JiangLi_Stage.Clear();
    }

    public void Clear_Active_Data_List()
    {
        List_Active_Data.Clear();
    }

    public void ClearMissionMain_List()
    {
        list_Mission_Main.Clear();
    }

    public void Have_MissionMainPlayerPrefs()
    {
        // Checks only that the key exists, not what it holds. isHave_MissionMain keeps its old
        // value until this runs.
        isHave_MissionMain = PlayerPrefs.HasKey(Enum_PlayerPrefsKey.KeyMissionMain.ToString());
    }

    public void Clear_Active_Data_List_Drop()
    {
        List_Active_Data_Drop.Clear();
    }

    public void Clear_Active_Data_List_ZhuanPan()
    {
        List_Active_Data_ZhuanPan.Clear();
    }

    public void Clear_ZuanShi_Data_List_Drop()
    {
        List_ZuanShi_Data.Clear();
    }
    #endregion
}
