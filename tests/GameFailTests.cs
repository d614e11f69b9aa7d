/*
 * Kills the player in an endless or stage run, then drives the fail, revive package and account
 * screens with host commands. Revival is paid for with Revive items, set before each run, or
 * through PayChannel.AnswerPaid. The base class sets AnswerPaid to false for every test, and these
 * tests switch it to true to make a payment succeed. The checks read the host's show output, where
 * a sprite name follows an object in brackets and label text follows it in quotes.
 */
using Billing;
using dradevan.Item;
using UnityEngine;
using Xunit;

/// <summary>
/// Revive or give up, on the endless and the stage screens, and the revive package.
/// </summary>
public class GameFailTests : GameTest
{
    const string Run_ = "God/GameMainRoot";
    const string Fail = "UI/GameFailBLL_Endless";

    /// <summary>
    /// Starts a run holding the given number of Revive items and waits 3.5 s into it. It then
    /// spawns an obstacle under the run root and reports its hit on the player. In endless mode the
    /// draw's Click2 is needed first to enter the run.
    /// </summary>
    void DieInRun(bool endless, int revives)
    {
        RestartAtMainMenu();
        GodBLL.publicData.ChangeItemNum(Enum_ItemID.Revive, revives);
        Run(endless ? "send UI/SelectStageRoot ClickEndless" : "send UI/SelectStageRoot OnEnterGame", "wait 0.1");
        if (endless)
        {
            Run("send UI/EndlessStart Click2");
        }
        Run("wait 3.5", "open Prefabs/Item/ZhangAi " + Run_, "hit " + Run_ + "/player " + Run_ + "/ZhangAi", "wait 0.1");
        Assert.True(PlayerManager.ins.dead);
    }

    [Fact]
    public void EndlessReviveWithAnItemOrAPaymentElseNothingChanges()
    {
        DieInRun(true, 1);
        string show = Run("show");
        // With one Revive item, the counts on the fail screen show the sprite 1_s.
        Assert.Contains(Fail + "/numToSprite_CS/arrSprite[0] [1_s]", show);
        Assert.Contains(Fail + "/objNum/arrSprite[1] [1_s]", show);
        Assert.Contains(Fail + "/spriteTime[7] [0_s]", show);
        Run("send " + Fail + " ClickSave", "wait 0.1");
        Assert.False(PlayerManager.ins.dead);
        Assert.Equal(0, GodBLL.publicData.GetItemNum(Enum_ItemID.Revive));
        Assert.DoesNotContain("GameFailBLL_Endless", Run("show"));
        // The run goes on after the revive: the distance keeps growing over half a second.
        int dis = PlayerManager.ins.attrSumStraightDis;
        Run("wait 0.5");
        Assert.True(PlayerManager.ins.attrSumStraightDis > dis);

        // A second death with no items left opens the revive package, and ClickSave does nothing
        // while payment is refused.
        Run("wait 2.5", "open Prefabs/Item/ZhangAi " + Run_, "hit " + Run_ + "/player " + Run_ + "/ZhangAi", "wait 0.1");
        Assert.Contains("UI/LiBao_复活大礼包", Run("show"));
        Run("send " + Fail + " ClickSave", "wait 0.1");
        Assert.True(PlayerManager.ins.dead);
        Assert.Contains(Fail, Run("show"));

        PayChannel.AnswerPaid = true;
        Run("send " + Fail + " ClickSave", "wait 0.1");
        Assert.False(PlayerManager.ins.dead);
        Assert.DoesNotContain(Fail, Run("show"));
    }

    [Fact]
    public void GivingUpShowsTheAccountScreenAndRemovesTheRun()
    {
        DieInRun(true, 0);
        int dis = PlayerManager.ins.attrSumStraightDis;
        Run("send " + Fail + " ClickGiveUp", "wait 0.1");
        string show = Run("show");
        // Giving up in endless shows the distance in meters and saves it as the record under
        // KeyHighMeter.
        Assert.Contains("UI/GameAccountUiRoot_Endless/label_meter \"" + dis + "米\"", show);
        Assert.DoesNotContain("GameMainRoot", show);
        Assert.DoesNotContain(Fail, show);
        Assert.Equal(dis, PlayerPrefs.GetInt("KeyHighMeter"));
        Run("send UI/GameAccountUiRoot_Endless ClickBack", "wait 0.1");
        Assert.Contains("UI/SelectStageRoot", Run("show"));
        Assert.DoesNotContain("GameAccountUiRoot", Run("show"));

        DieInRun(false, 0);
        // The stage's earned money is set directly, so the account screen's money label can be
        // checked against 7.
        GameMainBLL.ins.iStageEarnMoney = 7;
        Run("send UI/GameFailBLL ClickGiveUp", "wait 0.1");
        show = Run("show");
        Assert.Contains("UI/GameAccountUiRoot/label_time \"0秒\"", show);
        Assert.Contains("UI/GameAccountUiRoot/label_money \"7\"", show);
        Assert.DoesNotContain("GameMainRoot", show);
        Run("send UI/GameAccountUiRoot ClickBack", "wait 0.1");
        Assert.Contains("UI/SelectStageRoot", Run("show"));
        Assert.DoesNotContain("GameAccountUiRoot", Run("show"));
    }

    [Fact]
    public void APaidReviveThroughTheOpenedPackageClosesTheReviveScreen()
    {
        DieInRun(true, 0);
        PayChannel.AnswerPaid = true;
        Run("send UI/LiBao_复活大礼包 ClickOK", "wait 0.1");
        Assert.False(PlayerManager.ins.dead);
        string show = Run("show");
        Assert.DoesNotContain(Fail, show);
        Assert.DoesNotContain("UI/LiBao_", show);
    }

    [Fact]
    public void RevivePackageHidesTheScreenAndGivesItsItemsWhenPaid()
    {
        DieInRun(false, 1);
        // Opening the package hides the fail screen; closing it with ClickXX brings the screen
        // back.
        Run("send UI/GameFailBLL Click_FuHuo_LiBao", "wait 0.1");
        Assert.DoesNotContain("UI/GameFailBLL", Run("show"));
        Run("send UI/LiBao_复活大礼包 ClickXX", "wait 0.1");
        Assert.Contains("UI/GameFailBLL", Run("show"));
        Assert.DoesNotContain("UI/LiBao_", Run("show"));

        Run("send UI/GameFailBLL Click_FuHuo_LiBao", "wait 0.1", "send UI/LiBao_复活大礼包 ClickOK", "wait 0.1");
        // An unpaid ClickOK leaves the player dead.
        Assert.True(PlayerManager.ins.dead);
        PayChannel.AnswerPaid = true;
        Run("send UI/LiBao_复活大礼包 ClickOK", "wait 0.1");
        Assert.False(PlayerManager.ins.dead);
        // Starting from one Revive item, the paid package leaves three.
        Assert.Equal(3, GodBLL.publicData.GetItemNum(Enum_ItemID.Revive));
        string show = Run("show");
        Assert.DoesNotContain("GameFailBLL", show);
        Assert.DoesNotContain("UI/LiBao_", show);
    }
}
