/*
 * Checks the state after a fresh boot and the first role choice: which screen opens, how many rows
 * each data table yields, the rules of the item table, and what the first Next stores. The first
 * test reads "show" without any restart, so it sees the boot state as it is. The last test
 * restarts to prove that the choice and the granted item were stored.
 */
using System.Linq;
using dradevan;
using dradevan.Item;
using Xunit;

/// <summary>
/// The start and the first role choice, and the item table's rules they rest on.
/// </summary>
public class StartTests : GameTest
{
    const string Screen = "UI/FirstSelectRoleRoot/FirstSelectRole";

    [Fact]
    public void FreshBootReadsEveryTableAndOpensTheFirstRoleChoice()
    {
        // Without a restart the choice screen shows Yusheng, with no Wanglele model and no stage
        // select yet.
        string show = Run("show");
        Assert.Contains(Screen + "/the3D_Root/Yusheng", show);
        Assert.DoesNotContain("the3D_Root/Wanglele", show);
        Assert.DoesNotContain("SelectStageRoot", show);

        PublicData data = GodBLL.publicData;
        Assert.Equal(20, data.list_DaoJu_EachOf.Count);
        Assert.Equal(7, data.list_DaoJu_ShengJi.Count);
        Assert.Equal(6, data.list_DaoJu_LiBao.Count);
        Assert.Equal("跳跃10次", data.list_Mission_Other[0].str_TextShow);
        Assert.Equal("0", data.StageStar_Node_Teach.strStageStarData[0]);
        Assert.Single(data.List_JiangLi_Stage);
        Assert.Equal("101", data.List_Active_Data.Single().strStageStarData[0]);
        Assert.Equal(5, data.List_Active_Data_Drop.Single().iNeedNum);
        Assert.Equal(5, data.List_ZuanShi_Data.Single().iZuanShiNum);
        Assert.Single(data.list_Mission_Main);
        Assert.Single(data.List_Active_Data_ZhuanPan);
        Assert.Equal(4, data.list_ShangCheng_DaoJu_Data_NB.Count);
        // The first column of arrItemText_Endless, rows 0 to 3, holds the four text fields of one
        // item.
        Assert.Equal(new[] { "HuDun", "di_lan", "护盾", "4" }, Enumerable.Range(0, 4).Select(row => Text.arrItemText_Endless[row, 0]));
        // Three of the current mission slots are filled at boot.
        Assert.Equal(3, GodBLL.missionData.arrCurrentMissionData.Count(con => con != null));
    }

    [Fact]
    public void ItemTableRules()
    {
        PublicData data = GodBLL.publicData;
        // An id absent from the item table gives null rather than throwing.
        Assert.Null(data.Get_DaoJu_Node(20099));

        // Package 30006 keeps three parallel arrays of ids, counts and enum values, so it holds 2
        // Revive and 3 HuDun; id 999 matches no item and keeps 999 as its enum value.
        DaoJu_Node package = data.Get_DaoJu_Node(30006);
        Assert.Equal(new[] { "20001", "10001", "999" }, package.id_libao);
        Assert.Equal(new[] { 2, 3, 1 }, package.num_libao);
        Assert.Equal(new[] { (int)Enum_ItemID.Revive, (int)Enum_ItemID.HuDun, 999 }, package.enum_libao);

        Assert.Equal("试用3次", data.Get_DaoJu_Node(60001).text_piaoZi);
        Assert.Equal(new[] { 100, 500 }, data.Get_DaoJu_Node(40023).iValueRan);
        Assert.Equal(new[] { 5, 20 }, data.Get_DaoJu_Node(40024).iValueRan);
        Assert.Equal(0, data.Get_DaoJu_Node(20003).iZuanShi_Sell);
        Assert.Equal(10, data.Get_DaoJu_Node(20001).iZuanShi_Sell);

        // Reading a table name that has no data adds nothing and clears nothing, so the item list
        // still has 20 rows.
        new Read_Data().ReadData_BTB("NoSuchTable", Read_Data.Enum_ReadType.读取道具);
        Assert.Equal(20, data.list_DaoJu_EachOf.Count);
    }

    [Fact]
    public void SwipeAndNextSaveTheRoleGiveTheReviveAndEnterTheTeachRun()
    {
        // A drag of 60 on x followed by a release swaps the role to Wanglele.
        Run("send " + Screen + "/DragArea OnDrag 60,0", "send " + Screen + "/DragArea OnPress false");
        Assert.Equal(RoleData.NSNS_RoleType.Wanglele, GodBLL.roleType_NSNS);
        Assert.Contains("the3D_Root/Wanglele", Run("show"));

        // Next leaves the choice screen for the teach run and gives 1 Revive.
        Run("send " + Screen + " ClickNext", "wait 0.1");
        string show = Run("show");
        Assert.DoesNotContain("FirstSelectRoleRoot", show);
        Assert.Contains("God/GameMainRoot/TeachRoot", show);
        Assert.Equal(1, GodBLL.publicData.GetItemNum(Enum_ItemID.Revive));

        // After a restart the boot opens stage select instead, with the chosen role and the Revive
        // kept.
        Restart();
        Assert.Contains("UI/SelectStageRoot", Run("show"));
        Assert.Equal(RoleData.NSNS_RoleType.Wanglele, GodBLL.roleType_NSNS);
        Assert.Equal(1, GodBLL.publicData.GetItemNum(Enum_ItemID.Revive));
    }
}
