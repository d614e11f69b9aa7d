/*
 * One row on the gold page, reading its data by index from the root's List_Data_ShangCheng_JinBi.
 * index must be set before InitShangChengNode, which parses the row and picks icons from GodBLL
 * arrays at the same index. Click_GouMai trades the diamond price for gold when the balance is
 * enough, and otherwise offers to jump to the diamond page.
 */
using UnityEngine;
using dradevan;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;
using Item = dradevan.Item;

public class ShangCheng_JinBi_Node : MonoBehaviour {

    /// <summary>
    /// 大界面
    /// </summary>
    private ShangCheng_Big_UIRoot_CS shangCheng_Big_cs;

    public UISprite spriteIcon;
    public UISprite spriteIconBg;
    public UILabel label_JinBi;
    public UILabel label_JiaGe;
    public UILabel label_ZengSong;

    /// <summary>
    /// 序号
    /// </summary>
    [HideInInspector]
    public int index;

    private int iValue_ZuanShi; //坚石价格
    private int iValue_jinbi;   //金币数量
    private int iValue_jinbi_fact;   //实际的金币数量

    //===============

	void Start ()
    {
	
	}

    /// <summary>
    /// 初始化商城node
    /// </summary>
    public void InitShangChengNode(ShangCheng_Big_UIRoot_CS shangCheng_Big_cs)
    {
        this.shangCheng_Big_cs = shangCheng_Big_cs;

        // Column 3 is the gold actually granted, column 0 the headline amount, column 2 the price
        // and column 1 the bonus text. The shown and granted amounts can differ: a row with 1000
        // in column 0 and 1200 in column 3 displays 1000 but grants 1200.
        iValue_jinbi_fact = int.Parse(this.shangCheng_Big_cs.List_Data_ShangCheng_JinBi[index][3]);
        iValue_jinbi = int.Parse(this.shangCheng_Big_cs.List_Data_ShangCheng_JinBi[index][0]);

        label_JinBi.text = iValue_jinbi + " 金币";

        iValue_ZuanShi = int.Parse(this.shangCheng_Big_cs.List_Data_ShangCheng_JinBi[index][2]);

        label_JiaGe.text = iValue_ZuanShi.ToString();

        label_ZengSong.text = this.shangCheng_Big_cs.List_Data_ShangCheng_JinBi[index][1] + " 金币";

        // The icon arrays need an entry for every gold row index.
        spriteIcon.spriteName = GodBLL.ins.strIconName_jinbi[index];
        spriteIconBg.spriteName = GodBLL.ins.strIconNameBg_jinbi[index];
    }

    public void Click_GouMai()
    {
        

        Debug.Log("编号:" + index + "  消耗钻石数量:" + iValue_ZuanShi + "   实际获得金币: " + iValue_jinbi_fact);
        if (GodBLL.publicData.attrGouYu >= iValue_ZuanShi)
        {
            //扣除钻石
            int chaoGe = 0;
            // The price is negated to subtract it, then the column 3 gold is added and the top bar
            // redrawn.
            GodBLL.publicData.Change_Num_ZuanShi(Item.Enum_ItemID.xiaozuanshi, -iValue_ZuanShi, false, ref chaoGe);

            //加金币
            GodBLL.publicData.JinBi_Add(iValue_jinbi_fact);

            if (GodBLL.ins.anchorRT != null)
            {
                GodBLL.ins.anchorRT.DrawJinBi();
                GodBLL.ins.anchorRT.DrawGouYu();
            }
        }
        else
        {
            Transform trans = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK_Close, "您的钻石不足\n是否进入商城购买", ChangeView);
            MessageBox.SetMessageBox_2(trans, MessageBox.Enum_Word_Type.确定, MessageBox.Enum_Word_Type.None, MessageBox.Enum_Word_Type.中键背景, MessageBox.Enum_Word_Type.None);
        }
    }

    private void ChangeView()
    {
        shangCheng_Big_cs.buttonControllerUpDown.Button_Down(ButtonControllerUpDown.EnumShangChengViewIndex.钻石界面);
    }
}
