/*
 * Tests the endless run's pause screen: the record label, frozen time and distance, and the
 * resume, back, restart and DelObj commands. Each test writes a record to KeyHighMeter, reboots at
 * the main menu and runs an endless game for four seconds before pausing.
 */
using dradevan.Tools;
using UnityEngine;
using Xunit;

/// <summary>
/// The endless run's pause screen.
/// </summary>
public class GamePauseTests : GameTest
{
    const string Run_ = "God/GameMainRoot";
    const string Pause = "UI/GamePause_Endless";

    void StartEndlessRun(int highMeter)
    {
        // Written before the reboot so the game loads this record.
        PlayerPrefs.SetInt("KeyHighMeter", highMeter);
        RestartAtMainMenu();
        Run("send UI/SelectStageRoot ClickEndless", "wait 0.1", "send UI/EndlessStart Click2", "wait 4");
    }

    [Fact]
    public void PauseShowsTheDistanceAndTheNewRecordOnlyPastTheRecord()
    {
        StartEndlessRun(5);
        int dis = PlayerManager.ins.attrSumStraightDis;
        Run("send " + Run_ + "/GameUIRoot ClickPause", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(dis, PlayerManager.ins.attrSumStraightDis);
        string show = Run("show");
        // label_5 shows because the distance passed the record of 5; the record is raised at once
        // and kept across a restart.
        Assert.Contains(Pause + "/label_5", show);
        // The first digit sprite shows the ones digit: for a distance of 87 it would be 7_s.
        Assert.Contains(Pause + "/numToSprite_CS/arrSprite[0] [" + dis % 10 + "_s]", show);
        Assert.Equal(dis, GodBLL.HighMeter);
        Restart();
        Assert.Equal(dis, GodBLL.HighMeter);

        StartEndlessRun(1000);
        Run("send " + Run_ + "/GameUIRoot ClickPause", "wait 0.1");
        Assert.DoesNotContain(Pause + "/label_5", Run("show"));
        Assert.Equal(1000, PlayerPrefs.GetInt("KeyHighMeter"));
    }

    [Fact]
    public void ResumeLetsTimeAndBuffsGoOnAndBackEndsTheRun()
    {
        StartEndlessRun(0);
        Run("open Prefabs/Item/JiaSu " + Run_, "hit " + Run_ + "/player " + Run_ + "/JiaSu");
        // Ten seconds of pause do not use up the speed-up buff taken just before.
        Run("send " + Run_ + "/GameUIRoot ClickPause", "wait 10");
        Run("send " + Pause + " ClickX", "wait 0.1");
        Assert.Equal(1f, Time.timeScale);
        Assert.DoesNotContain(Pause, Run("show"));
        Assert.Contains(Run_ + "/player/SpeedUp", Run("show"));
        int dis = PlayerManager.ins.attrSumStraightDis;
        Run("wait 1");
        // With the buff on, one second adds about 30 meters, against about 20 in a plain run.
        Assert.InRange(PlayerManager.ins.attrSumStraightDis - dis, 29, 31);
        Run("wait 5");
        Assert.DoesNotContain(Run_ + "/player/SpeedUp", Run("show"));

        Run("send " + Run_ + "/GameUIRoot ClickPause", "send " + Pause + " ClickBack", "wait 0.1");
        string show = Run("show");
        Assert.DoesNotContain("GameMainRoot", show);
        Assert.DoesNotContain(Pause, show);
        Assert.Contains("UI/SelectStageRoot", show);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartGivesANewEndlessRunAndSkippingMovesOn()
    {
        StartEndlessRun(0);
        Run("send " + Run_ + "/GameUIRoot ClickPause", "send " + Pause + " ClickRestart", "wait 4");
        Assert.True(ConstValue.isEndless && ConstValue.isScreenTouch);
        Assert.DoesNotContain("BigLoadingRoot", Run("show"));
        int dis = PlayerManager.ins.attrSumStraightDis;
        Run("wait 1");
        Assert.InRange(PlayerManager.ins.attrSumStraightDis - dis, 19, 21);

        Run("send " + Run_ + "/GameUIRoot ClickPause", "send " + Pause + " DelObj", "wait 1");
        // DelObj closes the pause and the run goes on: two seconds since dis was read give about
        // 40.
        Assert.InRange(PlayerManager.ins.attrSumStraightDis - dis, 39, 41);
        Assert.DoesNotContain(Pause, Run("show"));
    }
}
