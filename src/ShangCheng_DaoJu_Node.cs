/*
 * One buyable row on the item page. InitShangChengNode caches the root screen and the DaoJu_Node
 * it shows, fills the labels and price, and shows the owned count. Click_GouMai pays the diamond
 * price from the player's balance, grants the item, and asks the root to refresh the counts on
 * every item row. If the balance is short, it offers to switch the root to the diamond page.
 */
using UnityEngine;
using dradevan;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;
using Item = dradevan.Item;

public class ShangCheng_DaoJu_Node : MonoBehaviour {

    /// <summary>
    /// 大界面
    /// </summary>
    private ShangCheng_Big_UIRoot_CS shangCheng_Big_cs;

    public UISprite spriteIcon;
    public UISprite spriteIconBg;
    public UILabel label_JiaGe;
    public UILabel label_Name;
    public UILabel label_Text;
    public UILabel label_Num;

    /// <summary>
    /// 序号
    /// </summary>
    [HideInInspector]
    public int index;

    private int iValue_ZuanShi; //坚石价格

    //==
    private DaoJu_Node node;

    //===============

	void Start ()
    {
	
	}

    /// <summary>
    /// 初始化商城node
    /// </summary>
    public void InitShangChengNode(ShangCheng_Big_UIRoot_CS shangCheng_Big_cs, DaoJu_Node node)
    {
        this.shangCheng_Big_cs = shangCheng_Big_cs;
        this.node = node;

        spriteIcon.spriteName = node.iconName;
        spriteIconBg.spriteName = node.iconName_bg;
        label_Name.text = node.textName;
        // Removes the two-character sequence backslash-n from the description, not real line
        // breaks.
        label_Text.text = node.text_miaoShu.Replace("\\n", string.Empty);

        iValue_ZuanShi = node.iZuanShi_Sell;

        label_JiaGe.text = iValue_ZuanShi.ToString();

        RefreshLableNum();
    }

    


    public void RefreshLableNum()
    {
        // These three ids are handled as item groups, so the count label is hidden for them. Other
        // ids show the count looked up by enumIndex.
        if (node.itemId == 30037 || node.itemId == 30038 || node.itemId == 30039)
        {
            label_Num.gameObject.SetActive(false);
        }
        else
        {
            label_Num.gameObject.SetActive(true);
            label_Num.text = GodBLL.publicData.GetItemNum((Item.Enum_ItemID)node.enumIndex).ToString();
        }
    }

    public void Click_GouMai()
    {
        Debug.LogError("编号:" + index+ "  消耗钻石数量:" + iValue_ZuanShi + "  购买的道具: "+ node.textName +" " + node.itemId);

        // attrGouYu is the balance compared with the price; nothing is deducted until the item to
        // grant has been resolved.
        if (GodBLL.publicData.attrGouYu >= iValue_ZuanShi)
        {
            int id = 0;
            int iNum = 0;

            if(node.itemId == 30037 || node.itemId == 30038 || node.itemId == 30039)
            {
                // Group items resolve to a concrete id and amount. If either stays 0, nothing is
                // deducted or granted.
                GodBLL.publicData.Form_NewItemGroup_To_Item(node, ref id, ref iNum);
            }
            else
            {
                id = node.itemId;
                iNum = 1;
            }

            if (id != 0 && iNum != 0)
            {
                int chaoGe = 0;

                // The price is passed negated so it is subtracted.
                GodBLL.publicData.Change_Num_ZuanShi(Item.Enum_ItemID.xiaozuanshi, -iValue_ZuanShi, false, ref chaoGe);

                GodBLL.publicData.ChangeItemNum(id, iNum);

                /////// 刷新 道具商店数量
                shangCheng_Big_cs.RefreshLableNum_DaoJu();

                if (GodBLL.ins.anchorRT != null)
                {
                    GodBLL.ins.anchorRT.DrawJinBi();
                    GodBLL.ins.anchorRT.DrawGouYu();
                }
            }
        }
        else
        {
            Transform trans = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK_Close, "您的钻石不足\n是否进入商城购买", ChangeView);
            MessageBox.SetMessageBox_2(trans, MessageBox.Enum_Word_Type.确定, MessageBox.Enum_Word_Type.None, MessageBox.Enum_Word_Type.中键背景, MessageBox.Enum_Word_Type.None);
        }
    }

    /// <summary>
    /// Confirm callback of the shortage box; it switches the root screen to the diamond page
    /// through its button controller.
    /// </summary>
    private void ChangeView()
    {
        shangCheng_Big_cs.buttonControllerUpDown.Button_Down(ButtonControllerUpDown.EnumShangChengViewIndex.钻石界面);
    }
}
