/*
 * One diamond top-up row, usable from two screens. The small shop root uses
 * InitShangChengNode(ShangCheng_Small_UIRoot_CS) and the big root uses the other overload; each
 * path stores only its own root field. Either path reads the static List_Data_ShangCheng row at
 * index, computes the base, bonus and total amounts, and derives the pay code from the base
 * amount. Click_GouMai starts payment, and the callback credits the diamonds, records the first
 * top-up, and asks whichever root is set to recompute its rows.
 */
using UnityEngine;
using dradevan;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;
using Item = dradevan.Item;

public class ShangCheng_Node : MonoBehaviour {

    /// <summary>
    /// 序号
    /// </summary>
    [HideInInspector]
    public int index;

    [HideInInspector]
    public ShangCheng_Small_UIRoot_CS shangcheng_cs;

    [HideInInspector]
    public ShangCheng_Big_UIRoot_CS shangcheng_big_cs;

    public UISprite spriteIcon;
    public UISprite spriteIconBg;
    public NumToSprite_CS numToSprite_CS;
    public UILabel label_JiaGe;
    public UILabel label_ZengSong;
    public UILabel label_4;

    public GameObject obj_ShouChong;

    public GameObject obj_ZengSong;
    
    /// <summary>
    /// 显示的钻石
    /// </summary>
    private int iValue_ZuanShi;

    /// <summary>
    /// 充值价格
    /// </summary>
    private int iValue_rmb;

    /// <summary>
    /// 赠送钻石
    /// </summary>
    private int iValue_ZengSong;

    /// <summary>
    /// 真实钻石数量
    /// </summary>
    private int iValue_ZuanShi_Base;

    /// <summary>
    /// Pay code used by Click_GouMai; it stays None until ToSomeCode runs.
    /// </summary>
    private SomeCode.Enum_PayCodeType ID_SomeCode = SomeCode.Enum_PayCodeType.None;     //计点

    private void ToSomeCode()
    {
        // Looked up by a name built from the base amount, so this must run after
        // iValue_ZuanShi_Base is set; a base of 60 gives the name 钻石60.
        ID_SomeCode = SomeCode.StringCN_To_Enum("钻石" + iValue_ZuanShi_Base);
        label_4.text = iValue_ZuanShi_Base + "钻石";
    }

    //===============

	void Start ()
    {
	
	}

    

    /// <summary>
    /// 初始化商城node
    /// </summary>
    public void InitShangChengNode(ShangCheng_Small_UIRoot_CS shangcheng_cs)
    {
        this.shangcheng_cs = shangcheng_cs;

        // Column 2 is the price, column 0 the base diamonds and column 1 the bonus.
        iValue_rmb = int.Parse(ShangCheng_Big_UIRoot_CS.List_Data_ShangCheng[index][2]);

        label_JiaGe.text = iValue_rmb.ToString();

        ZuanShi_Num();

        ToSomeCode();

        spriteIcon.spriteName = GodBLL.ins.strIconName[index];
        spriteIconBg.spriteName = GodBLL.ins.strIconNameBg[index];
    }

    public void ZuanShi_Num()
    {
        iValue_ZuanShi_Base = int.Parse(ShangCheng_Big_UIRoot_CS.List_Data_ShangCheng[index][0]);

        Show_ZengSong();

        // Reads the small root's flag; the big-root path calls ZuanShi_Num_big instead.
        if (shangcheng_cs.isFirst_ShouChong)
        {
            obj_ShouChong.SetActive(true);

            // A first top-up doubles base plus bonus: base 60 with bonus 6 gives (60 + 6) * 2 =
            // 132.
            iValue_ZuanShi = (iValue_ZuanShi_Base + iValue_ZengSong) * 2;
        }
        else
        {
            obj_ShouChong.SetActive(false);

            iValue_ZuanShi = iValue_ZuanShi_Base + iValue_ZengSong;
        }

        // The sprite number shows only the base amount, not the total.
        numToSprite_CS.SetNum_NormalOrder_NoMake(iValue_ZuanShi_Base, NumToSprite_CS.Enum_NumNameType._s);
    }

    

    private void Show_ZengSong()
    {
        // When GodBLL.isSerData_ShangCheng is set, the bonus is not read from the table here and
        // keeps its current value.
        if (GodBLL.isSerData_ShangCheng)
        {

        }
        else
        {
            iValue_ZengSong = int.Parse(ShangCheng_Big_UIRoot_CS.List_Data_ShangCheng[index][1]);
        }
        

        if (ConstValue.isHave_ZengSong)
        {
            label_ZengSong.text = iValue_ZengSong.ToString() + "钻石";
        }
        else
        {
            // With bonuses disabled, the bonus is zeroed, so the total is the base, or double the
            // base on a first top-up.
            iValue_ZengSong = 0;
        }

        label_ZengSong.gameObject.SetActive(ConstValue.isHave_ZengSong);
        obj_ZengSong.SetActive(ConstValue.isHave_ZengSong);
    }

    #region 充值


    public void Click_GouMai()
    {
        Debug.Log("编号:"+ index+ "基础钻石数量:" + iValue_ZuanShi_Base + "   iValue_ZengSong: " + iValue_ZengSong + "   实际支付钻石数量:" + iValue_ZuanShi
            + " 计费点:" + ID_SomeCode);

        PayALL.Pay_New_ZuanShi(ID_SomeCode, CallPayCallBack, null);
    }

    private void CallPayCallBack(System.Collections.Generic.List<object> list,Enum_PayResult result)//购买成功 回调
    {
        if (result == Enum_PayResult.success)
        {
            int chaoGe = 0;

            //分开增加基础和赠送
            GodBLL.publicData.Change_Num_ZuanShi(Item.Enum_ItemID.xiaozuanshi, iValue_ZuanShi_Base, true, ref chaoGe);
            // The base and the remainder are credited in separate calls; with base 60 and total
            // 132, the second call adds 72.
            GodBLL.publicData.Change_Num_ZuanShi(Item.Enum_ItemID.xiaozuanshi, iValue_ZuanShi - iValue_ZuanShi_Base, true, ref chaoGe);

            if (GodBLL.ins.anchorRT != null)
            {
                GodBLL.ins.anchorRT.DrawGouYu();
            }

            // Records the first top-up as done on every success. Each root that is set then clears
            // its own flag and recomputes its rows.
            GodBLL.ins.SaveFirst_ShouChong();

            if (shangcheng_cs != null)
			{
                if (shangcheng_cs.isFirst_ShouChong)
                {
                    shangcheng_cs.isFirst_ShouChong = false;
                }
                     shangcheng_cs.Refresh_IsFirst_ShouChong();
            }

            if(shangcheng_big_cs!=null)
{
    if (shangcheng_big_cs.isFirst_ShouChong)
    {
        shangcheng_big_cs.isFirst_ShouChong = false;
    }
                 shangcheng_big_cs.Refresh_IsFirst_ShouChong();
}
        }
        else 
        {
            Debug.Log("---------------钻石-购买失败");
        }
    }

    #endregion


    //--------
    /// <summary>
    /// 初始化商城node
    /// </summary>
    public void InitShangChengNode(ShangCheng_Big_UIRoot_CS shangcheng_big_cs)
    {
        this.shangcheng_big_cs = shangcheng_big_cs;

        iValue_rmb = int.Parse(ShangCheng_Big_UIRoot_CS.List_Data_ShangCheng[index][2]);

        label_JiaGe.text = iValue_rmb.ToString();

        ZuanShi_Num_big();

        ToSomeCode();

        spriteIcon.spriteName = GodBLL.ins.strIconName[index];
        spriteIconBg.spriteName = GodBLL.ins.strIconNameBg[index];
    }



    /// <summary>
    /// Big-root counterpart of ZuanShi_Num, reading shangcheng_big_cs.isFirst_ShouChong.
    /// ShangCheng_Big_UIRoot_CS.Refresh_IsFirst_ShouChong calls it on every row after a purchase.
    /// </summary>
    public void ZuanShi_Num_big()
    {
        iValue_ZuanShi_Base = int.Parse(ShangCheng_Big_UIRoot_CS.List_Data_ShangCheng[index][0]);

        Show_ZengSong();

        if (shangcheng_big_cs.isFirst_ShouChong)
        {
            obj_ShouChong.SetActive(true);

            iValue_ZuanShi = (iValue_ZuanShi_Base + iValue_ZengSong) * 2;
        }
        else
        {
            obj_ShouChong.SetActive(false);

            iValue_ZuanShi = iValue_ZuanShi_Base + iValue_ZengSong;
        }

        numToSprite_CS.SetNum_NormalOrder(iValue_ZuanShi_Base, NumToSprite_CS.Enum_NumNameType._s);
    }
}
