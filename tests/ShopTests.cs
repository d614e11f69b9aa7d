/*
 * Drives the shop through Run commands sent to the UI paths built from Shop and Rows, then checks
 * balances and item counts on GodBLL.publicData and the text returned by "show". Each test begins
 * with OpenShop, which restarts at the main menu, sets the attrGouYu balance to the given count
 * and opens the shop from the stage select screen. Diamond charges only add to the balance once
 * PayChannel.AnswerPaid is set true.
 */
using Billing;
using dradevan.Item;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop opened from the main menu: item, diamond and coin tabs.
/// </summary>
public class ShopTests : GameTest
{
    const string Shop = "UI/ShangCheng_Big_UIRoot";
    /// <summary>
    /// Rows takes the tab number as a suffix, as the tests below use it: 1 for item rows, 2 for
    /// diamond rows and 3 for coin rows.
    /// </summary>
    const string Rows = Shop + "/panel_Middle/objParent";

    void OpenShop(int diamonds)
    {
        RestartAtMainMenu();
        GodBLL.publicData.attrGouYu = diamonds;
        // The 0.1 s wait lets the shop root appear before a test sends anything to it.
        Run("send UI/SelectStageRoot ClickShop", "wait 0.1");
    }

    [Fact]
    public void BuyingItemsAndCoinsWithDiamonds()
    {
        OpenShop(45);
        // 45 - 30 = 15: item row daoju_2 costs 30 and adds 5 HuDun.
        Run("send " + Rows + "1/shangcheng_daoju_2 Click_GouMai");
        Assert.Equal(15, GodBLL.publicData.attrGouYu);
        Assert.Equal(5, GodBLL.publicData.GetItemNum(Enum_ItemID.HuDun));
        // Item row daoju_0 costs 10 (15 down to 5), and both its own count label and the balance
        // label show the new values.
        Run("send " + Rows + "1/shangcheng_daoju_0 Click_GouMai");
        Assert.Equal(5, GodBLL.publicData.attrGouYu);
        Assert.Contains(Rows + "1/shangcheng_daoju_0/label_Num \"1\"", Run("show"));
        Assert.Contains(Shop + "/transRT/AnchorRT2/label_GouYu \"5\"", Run("show"));

        // With only 5 left, daoju_1 is refused: nothing is spent, no Revive_2 is given and the
        // low-balance message box opens.
        Run("send " + Rows + "1/shangcheng_daoju_1 Click_GouMai", "wait 0.1");
        Assert.Equal(5, GodBLL.publicData.attrGouYu);
        Assert.Equal(0, GodBLL.publicData.GetItemNum(Enum_ItemID.Revive_2));
        Assert.Contains("UI/MessageBox/label_text \"您的钻石不足\n是否进入商城购买\"", Run("show"));
        // Confirming the box closes it and switches the shop to the diamond tab, whose rows
        // replace the item rows.
        Run("send UI/MessageBox ClickOK", "wait 0.1");
        string show = Run("show");
        Assert.DoesNotContain("UI/MessageBox", show);
        Assert.Contains(Rows + "2/shangcheng_0", show);
        Assert.DoesNotContain(Rows + "1/", show);

        GodBLL.publicData.attrGouYu = 60;
        // Coin row jinbi_1 costs 45 (60 down to 15) and leaves attrJinBi at 5500.
        Run("send " + Shop + "/buttonControllerUpDown Button_Down 金币界面", "send " + Rows + "3/shangcheng_jinbi_1 Click_GouMai");
        Assert.Equal(15, GodBLL.publicData.attrGouYu);
        Assert.Equal(5500, GodBLL.publicData.attrJinBi);
    }

    [Fact]
    public void DiamondsArePaidThroughTheChannelAndTheFirstChargeDoubles()
    {
        OpenShop(0);
        // This diamond row carries the obj_ShouChong marker until its first paid charge.
        string row = Rows + "2/shangcheng_1";
        Run("send " + Shop + "/buttonControllerUpDown Button_Down 钻石界面");
        Assert.Contains(row + "/obj_ShouChong", Run("show"));
        // Before this test sets AnswerPaid true, the charge adds nothing and the balance stays 0.
        Run("send " + row + " Click_GouMai");
        Assert.Equal(0, GodBLL.publicData.attrGouYu);

        PayChannel.AnswerPaid = true;
        Run("send " + row + " Click_GouMai", "wait 0.1");
        // First charge: 180 + 20 is doubled to 400, and the marker is removed.
        Assert.Equal((180 + 20) * 2, GodBLL.publicData.attrGouYu);
        Assert.DoesNotContain(row + "/obj_ShouChong", Run("show"));
        // A later charge of the same row is not doubled: 400 + 200 = 600.
        Run("send " + row + " Click_GouMai");
        Assert.Equal(400 + 180 + 20, GodBLL.publicData.attrGouYu);

        // Click_ChaoZhi_GouMai yields 2 Revive, which shows as "2" on item row daoju_0 once the
        // item tab is open.
        Run("send " + Shop + " Click_ChaoZhi_GouMai", "send " + Shop + "/buttonControllerUpDown Button_Down 道具界面");
        Assert.Equal(2, GodBLL.publicData.GetItemNum(Enum_ItemID.Revive));
        Assert.Contains(Rows + "1/shangcheng_daoju_0/label_Num \"2\"", Run("show"));
        // Buying QuanMingXing clears isFirst_JieSuo_QMX and hides objTittle1.
        Run("send " + Shop + " Click_QuanMingXing_GouMai", "wait 0.1");
        Assert.False(GodBLL.ins.isFirst_JieSuo_QMX());
        Assert.DoesNotContain(Shop + "/objTittle1", Run("show"));

        Run("send " + Shop + " Click_Back", "wait 0.1");
        Assert.Contains("UI/SelectStageRoot", Run("show"));
        Assert.DoesNotContain(Shop, Run("show"));
    }

    [Fact]
    public void AnUnpaidAllStarPurchaseLeavesALaterPackageWhole()
    {
        OpenShop(0);
        // The QuanMingXing purchase is made before this test sets AnswerPaid true, and the shop is
        // then left; the package pushed afterwards must still give its 2 Revive and close.
        Run("send " + Shop + " Click_QuanMingXing_GouMai", "send " + Shop + " Click_Back", "wait 0.1");
        GodBLL.publicData.Click_LiBao_Push(Read_Data.Enum_ID_LiBao.超值大礼包);
        PayChannel.AnswerPaid = true;
        Run("send UI/LiBao_超值大礼包 Click_Key_Right", "wait 0.1");
        Assert.Equal(2, GodBLL.publicData.GetItemNum(Enum_ItemID.Revive));
        Assert.DoesNotContain("UI/LiBao_", Run("show"));
    }
}
