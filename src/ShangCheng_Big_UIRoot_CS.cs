/*
 * Builds and switches the three pages of a large shop screen: item rows, diamond top-up rows and
 * gold rows, each under its own parent object. Start reads the shop tables from GodBLL into lists,
 * spawns one row prefab per entry, then shows the item page. The row components read their data
 * back from those lists by index, and the diamond rows do so through the static
 * List_Data_ShangCheng. Page changes arrive through ReceiveButtonEvent, which toggles the parents
 * and reclips panel_Middle through RefreshPanel. RefreshPanel also sets off_y, the top of the
 * diamond rows, so it must run before Init_Show_Node_ZuanShi. Purchase callbacks re-read flags
 * from GodBLL and then rebuild or relabel rows.
 */
using UnityEngine;
using System.Collections.Generic;
using dradevan;
using dradevan.Tools;
using System;
using Debug = dradevan.Tools.Debug;
using Item = dradevan.Item;

public class ShangCheng_Big_UIRoot_CS : MonoBehaviour {

    public GameObject objParent1;
    public GameObject objParent2;
    public GameObject objParent3;

    public GameObject objTittle1;     //道具界面的提示
    public GameObject objTittle11;    //装等级界面之前显示提示
    public GameObject objTittle2;     //钻石界面的提示

    public UIPanel panel_Middle;

    [HideInInspector]
    public static List<string[]> List_Data_ShangCheng = new List<string[]>();        //存储表内数据

    [HideInInspector]
    public List<DaoJu_Node> List_Data_ShangCheng_DaoJu = new List<DaoJu_Node>();    //存储表内数据-道具
    [HideInInspector]
    public List<string[]> List_Data_ShangCheng_JinBi = new List<string[]>();        //存储表内数据-金币

    /// <summary>
    /// Root reference handed to every spawned row; the rows call back into it for count refreshes
    /// and first top-up updates.
    /// </summary>
    public ShangCheng_Big_UIRoot_CS shangcheng_cs;
    [HideInInspector]
    public bool isFirst_ShouChong;  //首次充值

    public Transform transRT;

    /// <summary>
    /// 激情回馈
    /// </summary>
    private bool isOnly_Show_GouMai;

    //显示购买文字
    public UILabel labe_rmb;
    public NumToSprite_CS numToSprite_CS;

    /// <summary>
    /// Amount and price read from row 0 of the diamond table in Refresh_Show_HuiKui; iValue_num is
    /// what CallPayCallBack credits.
    /// </summary>
    private int iValue_num;
    private int iValue_rmb;

    //==========专属消息
    private List<ShangCheng_Node> List_node_cs = new List<ShangCheng_Node>();

    //--------------------

    private List<ShangCheng_DaoJu_Node> List_node_daoju_cs = new List<ShangCheng_DaoJu_Node>();

    /// <summary>
    /// 全明星
    /// </summary>
    [HideInInspector]
    public bool isGouMai_QuanMingXing;

    //=================
    public ButtonControllerUpDown buttonControllerUpDown;

    /// <summary>
    /// Y position of the first diamond row. Only RefreshPanel sets it, to 320 or 120, and the
    /// all-star clip leaves it unchanged.
    /// </summary>
    private int off_y;

    /// <summary>
    /// Y positions of the all-star heading and of the first item row. Refresh_QuanMingXing swaps
    /// them between these values and 322 / 65.
    /// </summary>
    private int off_y_1 = -68;
    private int off_y_2 = -324;

    /// <summary>
    /// Called by the button controller with the page to show. It resets panel_Middle to its base
    /// position and disables any SpringPanel, so a spring still running from an earlier drag does
    /// not move the panel away from the reset spot. It then hands off to that page's Init method.
    /// </summary>
    private void ReceiveButtonEvent(ButtonControllerUpDown.EnumShangChengViewIndex viewIndex)     //管理器触发的
    {
        //==========================
        panel_Middle.transform.localPosition = new Vector3(0f, -35f, 0f);
        panel_Middle.clipSoftness = new Vector2(10f, 10f);
        SpringPanel sp = panel_Middle.GetComponent<SpringPanel>();

        Debug.Log("接收按键的事件: " + viewIndex+ "   sp = " + sp);

        if (sp != null)
        {
            sp.enabled = false;
        }
        //==========================
        SoundManager.PlayerSoundEffect(Enum_SoundEffect.UI_ButtonClick);
        switch (viewIndex)
        {
            case ButtonControllerUpDown.EnumShangChengViewIndex.道具界面:
                Init_DaoJu();
                break;
            case ButtonControllerUpDown.EnumShangChengViewIndex.钻石界面:
                Init_ZuanShi();
                break;
            case ButtonControllerUpDown.EnumShangChengViewIndex.金币界面:
                Init_JinBi();
                break;
        }
    }


    //=========================
    void Start ()
    {
        // LoadData must run first: it spawns every row and sets the all-star and feedback flags
        // that Init_DaoJu reads.
        LoadData();

        Init_DaoJu();

        GodBLL.ins.LoadTop_LR(null, AnchorLT2.Enum_LT_TYPE.None, transRT, AnchorRT2.Enum_RT_TYPE.JinBi_GouYu);
    }


    //====全说明星===============================

    private int[,] clip_rect = new int[,]
        {
            {0,-15,1080,880},    // panel_Middle.baseClipRegion     正常的clip
            {0,-210,1080,480},   //                                 显示全明星的clip
            {0,-115,1080,680},   //                                 显示回馈的clip
        };

    /// <summary>
    /// The members are used as row indexes into clip_rect, so their order must match its rows. For
    /// example, 显示全明星的clip is 1 and picks offset (0,-210) with a 1080x480 region.
    /// </summary>
    public enum Enum_Type_Clip
    {
        正常的clip,   
        显示全明星的clip,
        显示回馈的clip,
    }
    //===================================================


    private void Init_DaoJu()
    {
        objParent1.SetActive(true);
        objParent2.SetActive(false);
        objParent3.SetActive(false);

        // The item page heading shows only while all-star is unlocked, and the same flag picks the
        // shorter clip.
        objTittle1.SetActive(isGouMai_QuanMingXing);
        objTittle2.SetActive(false);

        if (isGouMai_QuanMingXing)
        {
            RefreshPanel(Enum_Type_Clip.显示全明星的clip);
        }
        else
        {
            RefreshPanel(Enum_Type_Clip.正常的clip);
        }
        //1080*-15~880
        //1080*-210~480
    }

    private void Init_ZuanShi()
    {
        objParent1.SetActive(false);
        objParent2.SetActive(true);
        objParent3.SetActive(false);

        objTittle1.SetActive(false);
        objTittle2.SetActive(isOnly_Show_GouMai);

        if (isOnly_Show_GouMai)
        {
            RefreshPanel(Enum_Type_Clip.显示回馈的clip);
        }
        else
        {
            RefreshPanel(Enum_Type_Clip.正常的clip);
        }
        //1080*-115~680
    }

    private void Init_JinBi()
    {
        objParent1.SetActive(false);
        objParent2.SetActive(false);
        objParent3.SetActive(true);

        // The gold page has no heading and always uses the normal clip.
        objTittle2.SetActive(false);
        objTittle1.SetActive(false);

        RefreshPanel(Enum_Type_Clip.正常的clip);
    }

    /// <summary>
    /// Runs three sections in order: item, diamond, gold. If no item row survives filtering, the
    /// method logs and returns, so neither diamond nor gold rows are built.
    /// </summary>
    private void LoadData()
    {
        #region 道具

        

        List_Data_ShangCheng_DaoJu.Clear();

        Debug.Log("len:" + GodBLL.publicData.list_ShangCheng_DaoJu_Data_NB.Count);

        for (int i = 0, length = GodBLL.publicData.list_ShangCheng_DaoJu_Data_NB.Count; i < length; i++)
        {
            // Column 2 equal to "1" marks a row for sale. Column 0 is parsed as the item id, so a
            // non-numeric value throws, and ids with no DaoJu_Node are skipped.
            if (GodBLL.publicData.list_ShangCheng_DaoJu_Data_NB[i].strStageStarData[2].Equals("1"))
            {
                int id = int.Parse(GodBLL.publicData.list_ShangCheng_DaoJu_Data_NB[i].strStageStarData[0]);
                DaoJu_Node temp = GodBLL.publicData.Get_DaoJu_Node(id);

                if (temp != null)
                {
                    List_Data_ShangCheng_DaoJu.Add(temp);
                }
            }
        }

        if (List_Data_ShangCheng_DaoJu.Count == 0)
        {
            Debug.LogError("商城数据读取btb错误");
            return;
        }

        // Refresh_QuanMingXing sets off_y_1 and off_y_2, which Init_DaoJu_Node uses for placement,
        // so this order is required.
        Refresh_QuanMingXing();
        Init_DaoJu_Node();
        #endregion

        #region 钻石
        List_Data_ShangCheng.Clear();

        // Starts at 1 because row 0 holds the feedback offer read in Refresh_Show_HuiKui. Column 5
        // equal to "1" selects a row, which is copied whole so the row nodes can index its
        // columns.
        for (int i = 1; i < GodBLL.ins.ShangCheng_ZuanShi_Data.GetLength(0); i++)
        {
            if (GodBLL.ins.ShangCheng_ZuanShi_Data[i, 5].Equals("1"))
            {
                string[] temp = new string[GodBLL.ins.ShangCheng_ZuanShi_Data.GetLength(1)];

                for (int j = 0; j < GodBLL.ins.ShangCheng_ZuanShi_Data.GetLength(1); j++)
                {
                    temp[j] = GodBLL.ins.ShangCheng_ZuanShi_Data[i, j];
                }

                List_Data_ShangCheng.Add(temp);
            }
        }
        //--------

        Refresh_Show_HuiKui();
        // Refresh_Show_HuiKui has just called RefreshPanel, which fixes off_y for these rows.
        Init_Show_Node_ZuanShi();
        #endregion

        #region 金币

        List_Data_ShangCheng_JinBi.Clear();
        // Unlike the diamond table, every gold row is used, row 0 included, with no sale filter.
        for (int i = 0; i < GodBLL.ins.ShangCheng_JinBi_Data.GetLength(0); i++)
        {
            string[] temp = new string[GodBLL.ins.ShangCheng_JinBi_Data.GetLength(1)];

            for (int j = 0; j < GodBLL.ins.ShangCheng_JinBi_Data.GetLength(1); j++)
            {
                temp[j] = GodBLL.ins.ShangCheng_JinBi_Data[i, j];
            }

            List_Data_ShangCheng_JinBi.Add(temp);
        }
        // Children are destroyed from last to first, so removing one does not shift the indexes
        // still to visit.
        for (int i = objParent3.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.DestroyImmediate(objParent3.transform.GetChild(i).gameObject);
        }

        string text = "DaoJuLine new 6 jinbi";
        for (int i = List_Data_ShangCheng_JinBi.Count, j = 0; j < i; j++)
        {
            Transform trans = ConstTools.LoadNewPrefab(text, Enum_PrefabType.UI, objParent3.transform);
            // Rows step down 200 units from 327: row 0 sits at 327 and row 2 at -73.
            trans.localPosition = new Vector3(0, 327 - j * 200, 0);
            trans.localScale = Vector3.one;
            trans.name = "shangcheng_jinbi_" + j;

            ShangCheng_JinBi_Node ny = trans.GetComponent<ShangCheng_JinBi_Node>();
            // index is set before InitShangChengNode because the node reads its table row and its
            // icon names by that index.
            ny.index = j;
            ny.InitShangChengNode(shangcheng_cs);
        }
        #endregion
    }

    /// <summary>
    /// Rebuilds the item page. It clears objParent1, places a copy of objTittle11 at off_y_1, then
    /// adds one row per item, stepping 175 units down from off_y_2. With all-star shown, row 1 sits
    /// at -324 - 175 = -499; without it, row 1 sits at 65 - 175 = -110.
    /// </summary>
    private void Init_DaoJu_Node()
    {
        for (int i = objParent1.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.DestroyImmediate(objParent1.transform.GetChild(i).gameObject);
        }

        GameObject temp = GameObject.Instantiate(objTittle11, Vector3.zero, Quaternion.identity) as GameObject;
        temp.transform.parent = objParent1.transform;
        temp.transform.name = "shangcheng_daoju";
        temp.transform.localPosition = new Vector3(0, off_y_1, 0);
        temp.transform.localScale = Vector3.one;

        temp.SetActive(true);

        // Cleared along with the children, so RefreshLableNum_DaoJu only reaches rows that still
        // exist.
        List_node_daoju_cs.Clear();

        string text = "DaoJuLine new 7 daoju";
        for (int i = List_Data_ShangCheng_DaoJu.Count, j = 0; j < i; j++)
        {
            Transform trans = ConstTools.LoadNewPrefab(text, Enum_PrefabType.UI, objParent1.transform);
            trans.localPosition = new Vector3(0, off_y_2 - j * 175, 0);
            trans.localScale = Vector3.one;
            trans.name = "shangcheng_daoju_" + j;

            ShangCheng_DaoJu_Node ny = trans.GetComponent<ShangCheng_DaoJu_Node>();
            ny.index = j;
            ny.InitShangChengNode(shangcheng_cs, List_Data_ShangCheng_DaoJu[j]);

            List_node_daoju_cs.Add(ny);
        }
    }

    #region 激情回馈

    /// <summary>
    /// 激情回馈
    /// </summary>
    public void Refresh_Show_HuiKui()
    {
        // Whether the one-time feedback offer is still open; its heading, amounts and clip all
        // follow this flag.
        isOnly_Show_GouMai = GodBLL.ins.isFirst_HuiKui();
        objTittle2.SetActive(isOnly_Show_GouMai);

        if (isOnly_Show_GouMai)
        {
            // Row 0 of the diamond table: column 3 is the diamond amount shown and later credited,
            // and column 2 is the price. iValue_num is updated only in this branch.
            iValue_num = int.Parse(GodBLL.ins.ShangCheng_ZuanShi_Data[0, 3]);
            numToSprite_CS.SetNum_NormalOrder_NoMake(iValue_num, NumToSprite_CS.Enum_NumNameType._s);

            iValue_rmb = int.Parse(GodBLL.ins.ShangCheng_ZuanShi_Data[0, 2]);
            labe_rmb.text = iValue_rmb.ToString();

            RefreshPanel(Enum_Type_Clip.显示回馈的clip);
        }
        else
        {
            RefreshPanel(Enum_Type_Clip.正常的clip);
        }
        Debug.LogError("  激情回馈: " + isOnly_Show_GouMai);
    }

    #endregion

    #region 全名星
    /// <summary>
    /// 全明星
    /// </summary>
    public void Click_QuanMingXing_GouMai()
    {
        PayALL.ID5_Pay = 30001;
        // When the all-star pay flow finishes, PayALL calls this to re-check the unlock and
        // rebuild the item rows at the new offsets.
        PayALL.OnCallBack_Refresh = Refresh_QuanMingXing_ALL;
        PayALL.Pay_New_Give_LiBao(SomeCode.Enum_PayCodeType.全明星冲客, CallPayCallBack_QMX, true);
    }

    /// <summary>
    /// 超值大礼包
    /// </summary>
    public void Click_ChaoZhi_GouMai()
    {
        PayALL.ID5_Pay = 30006;
        PayALL.Pay_New_Give_LiBao(SomeCode.Enum_PayCodeType.超值大礼包, CallPayCallBack_CZ, true);
    }

    private void Refresh_QuanMingXing_ALL()
    {
        Refresh_QuanMingXing();
        Init_DaoJu_Node();
    }

    private void CallPayCallBack_QMX(System.Collections.Generic.List<object> list, Enum_PayResult result)//购买成功 回调
    {
        if (result == Enum_PayResult.success)
        {
        }
        else
        {
            Debug.Log("---------------全明星 回调函数-购买失败");
        }
    }

    private void CallPayCallBack_CZ(List<object> list, Enum_PayResult result)//购买成功 回调
    {
        if (result == Enum_PayResult.success)
        {
            // On success, every item row re-reads its owned count.
            RefreshLableNum_DaoJu();            //查找id 装bin  刷新数量跟星星
        }
        else
        {
            Debug.Log("---------------超值大礼包 回调函数-购买失败");
        }
    }

    /// <summary>
    /// 超值大礼包
    /// </summary>
    public void RefreshLableNum_DaoJu()
    {
        for (int i = 0; i < List_node_daoju_cs.Count; i++)
        {
            List_node_daoju_cs[i].RefreshLableNum();
        }
    }
    #endregion

    #region 激情回馈
    /// <summary>
    /// 激情回馈
    /// </summary>
    public void Click_HuiKui_GouMai()
    {
        PayALL.Pay_New_ZuanShi(SomeCode.Enum_PayCodeType.钻石500, CallPayCallBack, null);
    }

    /// <summary>
    /// On success, credits iValue_num diamonds, records the offer as used and redraws the top bar.
    /// It then re-checks the offer, which can change the clip and off_y, and rebuilds the diamond
    /// rows at that offset.
    /// </summary>
    private void CallPayCallBack(System.Collections.Generic.List<object> list, Enum_PayResult result)//购买成功 回调
    {
        if (result == Enum_PayResult.success)
        {

            int chaoGe = 0;
            GodBLL.publicData.Change_Num_ZuanShi(Item.Enum_ItemID.xiaozuanshi, iValue_num, true, ref chaoGe);

            GodBLL.ins.SaveOnce_HuiKui();

            if (GodBLL.ins.anchorRT != null)
            {
                GodBLL.ins.anchorRT.DrawGouYu();
            }
            Refresh_Show_HuiKui();

            Init_Show_Node_ZuanShi();
        }
        else
        {
            Debug.Log("---------------钻石-购买失败");
        }
    }
    #endregion

    public void Click_Back()
    {
        GodBLL.ins.LoadMainMenu();
        DestroyMyself();
    }

    /// <summary>
    /// The if uses Unity's overloaded bool test, so a call after destruction does nothing. The
    /// static diamond list is cleared together with the screen.
    /// </summary>
    public void DestroyMyself()
    {
        if (gameObject)
        {
            GameObject.DestroyImmediate(gameObject);
            List_Data_ShangCheng.Clear();
        }
    }

   

    //=== 专属消息===============================================================
    private void Refresh_QuanMingXing()
    {
        // Reads the all-star flag and sets the item page offsets. When unlocked, the heading goes
        // to -68 and the rows start at -324, below the all-star block; otherwise the heading goes
        // to 322 and the rows start at 65.
        isGouMai_QuanMingXing = GodBLL.ins.isFirst_JieSuo_QMX();

        Debug.LogError("isGouMai_QuanMingXing: " + isGouMai_QuanMingXing);

        if (isGouMai_QuanMingXing)
        {
            off_y_1 = -68;
            off_y_2 = -324;
        }
        else
        {
            off_y_1 = 322;
            off_y_2 = 65;
        }

        if (isGouMai_QuanMingXing)
        {
            objTittle1.SetActive(true);
            RefreshPanel(Enum_Type_Clip.显示全明星的clip);
        }
        else
        {
            objTittle1.SetActive(false);
            RefreshPanel(Enum_Type_Clip.正常的clip);
        }
    }


    private void Init_Show_Node_ZuanShi()
    {
        for (int i = objParent2.transform.childCount - 1; i >= 0; i--)
        {
            GameObject.DestroyImmediate(objParent2.transform.GetChild(i).gameObject);
        }

        // Stored before the rows are built, because each ShangCheng_Node reads it during
        // InitShangChengNode to decide whether to double its amount.
        isFirst_ShouChong = GodBLL.ins.isFirst_ShouChong();
        Debug.LogError("是否首次充值: " + isFirst_ShouChong);
        string text = "DaoJuLine new 5 zuanshi";
        int len = List_Data_ShangCheng.Count;

        List_node_cs.Clear();
        for (int i = 0; i < len; i++)
        {
            Transform trans = ConstTools.LoadNewPrefab(text, Enum_PrefabType.UI, objParent2.transform);
            // With off_y at 320, row 2 sits at 320 - 400 = -80; with the feedback clip (off_y
            // 120), it sits at -280.
            trans.localPosition = new Vector3(0, off_y-i * 200, 0);
            trans.localScale = Vector3.one;
            trans.name = "shangcheng_" + i;

            ShangCheng_Node ny = trans.GetComponent<ShangCheng_Node>();
            ny.index = i;
            ny.InitShangChengNode(shangcheng_cs);

            List_node_cs.Add(ny);
        }
    }

    /// <summary>
    /// Re-reads the first top-up flag and makes each diamond row recompute and redraw its amount;
    /// the rows are not rebuilt.
    /// </summary>
    public void Refresh_IsFirst_ShouChong()
    {
        isFirst_ShouChong = GodBLL.ins.isFirst_ShouChong();
        Debug.LogError("首次充值: " + isFirst_ShouChong);
        for (int i = 0; i < List_node_cs.Count; i++)
        {
            List_node_cs[i].ZuanShi_Num_big();
        }
    }
    //=============================
    private void RefreshPanel(Enum_Type_Clip type_Clip)
    {


        // Besides the clip, this sets off_y for diamond row placement: 320 normally and 120 with
        // feedback. The all-star case leaves off_y as it was.
        switch (type_Clip)
        {
            case Enum_Type_Clip.正常的clip:
                off_y = 320;
                break;
            case Enum_Type_Clip.显示全明星的clip:
                break;
            case Enum_Type_Clip.显示回馈的clip:
                off_y = 120;
                break;
        }
       
        //===
        panel_Middle.clipOffset = new Vector2(clip_rect[(int)type_Clip, 0], clip_rect[(int)type_Clip, 1]);
        panel_Middle.baseClipRegion = new Vector4(0, 0, clip_rect[(int)type_Clip, 2], clip_rect[(int)type_Clip, 3]);
        panel_Middle.Refresh();
    }
} 
