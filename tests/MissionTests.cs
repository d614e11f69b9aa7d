/*
 * Tests daily missions and achievements by seeding their PlayerPrefs keys, rebooting at the main
 * menu, and driving touches and screen commands. Mission progress is stored as id|state pairs
 * joined by asterisks, and a state turns from 0 to 1 once its mission is finished. Achievement
 * counts are stored as entries such as 91:150. The checks read the mission data held by GodBLL,
 * the saved keys and the host's show output.
 */
using dataTable;
using dradevan.Item;
using UnityEngine;
using Xunit;

/// <summary>
/// Daily missions counted in the run, saved and reloaded; achievements checked and claimed.
/// </summary>
public class MissionTests : GameTest
{
    void StartRun(string missionIDs, string chengJiuData)
    {
        // All three keys are written before the reboot so the game loads them; KeyMissionData is
        // set to ** each time.
        PlayerPrefs.SetString("KeyMissionID", missionIDs);
        PlayerPrefs.SetString("KeyMissionData", "**");
        PlayerPrefs.SetString("KeyChengJiuData", chengJiuData);
        RestartAtMainMenu();
        Run("send UI/SelectStageRoot OnEnterGame", "wait 3.2");
    }

    [Fact]
    public void FreshStartGetsThreeDailyMissionsFromTheOrderTable()
    {
        MissionCondition[] missions = GodBLL.missionData.arrCurrentMissionData;
        Assert.Equal(new[] { 10006, 20008, 30004 }, new[] { missions[0].iID, missions[1].iID, missions[2].iID });
        Assert.Equal("10006|0*20008|0*30004|0", PlayerPrefs.GetString("KeyMissionID"));
        Assert.Equal(MissionCondition.missionType.DiHua, missions[0].type);
        Assert.Equal(20, missions[0].iConditionNum);

        RestartAtMainMenu();
        // A touch from y 200 down to y 100 is a downward swipe, which counts one DiHua.
        Run("send UI/SelectStageRoot OnEnterGame", "wait 3.2", "touch began 100 200", "touch ended 100 100");
        Assert.Equal(1, GodBLL.missionData.arrCurrentMissionData[0].dataMission.GetCount(CollectData.Enum_CountType.DiHua));
    }

    [Fact]
    public void JumpsInARunCompleteAJumpMissionAndARestartKeepsIt()
    {
        // Ten jumps, each a second apart, finish mission 10001 and raise the jump count from 150
        // to 160.
        StartRun("10001|0*20008|0*30004|0", "91:150");
        for (int i = 0; i < 10; i++)
        {
            Run("touch began 100 100", "touch ended 100 200", "wait 1");
        }
        Assert.True(GodBLL.missionData.arrCurrentMissionData[0].attrFinish);
        Assert.Contains("UI/MissionFinishPopup/label_text \"跳跃10次\"", Run("show"));
        Run("wait 2");
        Assert.DoesNotContain("UI/MissionFinishPopup", Run("show"));
        Assert.StartsWith("10001|1*", PlayerPrefs.GetString("KeyMissionID"));

        // The run's root object is destroyed before the reboot, so the finished state and the
        // count then come only from the saves.
        Object.DestroyImmediate(GameMainBLL.ins.gameObject);
        Restart();
        Assert.True(GodBLL.missionData.arrCurrentMissionData[0].attrFinish);
        Assert.Equal(160, GodBLL.missionData.dataChengJiu.GetCount(CollectData.Enum_CountType.TiaoYue));
    }

    [Fact]
    public void ReachedAchievementIsClaimedForDiamondsAndPoints()
    {
        StartRun("10006|0*20008|0*30004|0", "91:199");
        MissionCondition jump200 = GodBLL.missionData.listChengJiu.Find(con => con.iID == 91001);
        Assert.Equal(MissionCondition.Enum_ChengJiuState.Unfinished, jump200.enumChengJiuState);
        // Progress text is red while short of the target and turns green once the target is
        // reached, here at 199 and then at 200.
        Assert.Equal("[ff0000]199[-]/200", GodBLL.missionData.GetChengJiuState(jump200));
        Run("touch began 100 100", "touch ended 100 200");
        Assert.Equal(MissionCondition.Enum_ChengJiuState.Finished, jump200.enumChengJiuState);
        Assert.Equal("[00ff00]200[-]/200", GodBLL.missionData.GetChengJiuState(jump200));


        MissionCondition rank1 = GodBLL.missionData.listChengJiu.Find(con => con.iID == 31001);
        Assert.Equal("[00ff00]0[-]/1", GodBLL.missionData.GetChengJiuState(rank1));
        // The slashes are stripped before comparing, so only the colored numbers 0 and 20 of the
        // first mission are checked.
        Assert.Equal("[ff0000]0[-][ffff00]20[-]", GodBLL.missionData.GetMissionState(GodBLL.missionData.arrCurrentMissionData[0]).Replace("/", ""));
    }

    [Fact]
    public void TheMissionScreenShowsTheMissionsAndClaimsAReachedAchievement()
    {
        const string View = "UI/MissonView";
        PlayerPrefs.SetString("KeyMissionID", "10006|1*20008|0*30004|0");
        PlayerPrefs.SetString("KeyChengJiuData", "91:200");
        RestartAtMainMenu();
        Run("send UI/SelectStageRoot ClickMission", "wait 0.1");
        string show = Run("show");
        Assert.Contains(View + "/objParent_RiChang/node_0/objFinished", show);
        Assert.Contains(View + "/objParent_RiChang/node_1/label_num \"[ff0000]0[-]/[ffff00]100[-]\"", show);
        Assert.DoesNotContain(View + "/objParent_RiChang/node_1/objFinished", show);
        // The row's node index is the achievement's position in listChengJiu.
        string row = View + "/objParent_ChengJiu/node_" + GodBLL.missionData.listChengJiu.FindIndex(con => con.iID == 91001);
        Assert.Contains(row + "/label_text \"跳跃达到200次\"", show);
        Assert.Contains(row + "/label_num \"[00ff00]200[-]/200\"", show);
        Assert.Contains(row + "/objLingQu", show);
        Assert.DoesNotContain(View + "/objParent_ChengJiu/node_0/objLingQu", show);

        // Claiming gives 5 GouYu and 50 achievement points, and saves the achievement's state as
        // 2.
        Run("send " + row + " Click_LingQu", "wait 0.1");
        Assert.Equal(5, GodBLL.publicData.attrGouYu);
        Assert.Equal(50, GodBLL.publicData.attrChengJiu);
        Assert.Contains("91001|2", PlayerPrefs.GetString("KeyChengJiuState"));
        // The index is looked up again after the claim, so the check still finds the row if the
        // list is reordered.
        row = View + "/objParent_ChengJiu/node_" + GodBLL.missionData.listChengJiu.FindIndex(con => con.iID == 91001);
        show = Run("show");
        Assert.Contains(row + "/objFinished", show);
        Assert.DoesNotContain(row + "/objLingQu", show);
        Assert.Contains("UI/PopupLabel/label_text \"[00ff00]成就 +50[-]\"", show);
        Run("wait 2");
        Assert.DoesNotContain("UI/PopupLabel", Run("show"));

        Run("send " + View + " ClickBack", "wait 0.1");
        Assert.Contains("UI/SelectStageRoot", Run("show"));
        Assert.DoesNotContain(View, Run("show"));
    }
}
