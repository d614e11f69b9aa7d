/*
 * Plays runs through the host. A test starts from the main menu, spawns item prefabs under the run
 * root and reports their hit on the player. It swipes with three touch events and sends animation
 * event names to the qingjia object. The tests then read PlayerManager.ins and its private fields,
 * Time.timeScale and the host's show output. A plain run covers about 20 meters a second, which
 * several distance checks rely on.
 */
using dradevan.Feature;
using dradevan.Game;
using UnityEngine;
using Xunit;

/// <summary>
/// Running and swiping, items and buffs, anger and skill, death and revive, animation events.
/// </summary>
public class RunTests : GameTest
{
    const string Run_ = "God/GameMainRoot";
    const string Player = Run_ + "/player";

    PlayerManager player { get { return PlayerManager.ins; } }

    T Field<T>(string name)
    {
        // Reads a private instance field of the current PlayerManager by name; a wrong name makes
        // the call throw.
        return (T)typeof(PlayerManager).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(player);
    }


    void StartRunFromMenu()
    {
        RestartAtMainMenu();
        // Waits 3.2 s after OnEnterGame, the delay these tests allow before the run is in play.
        Run("send UI/SelectStageRoot OnEnterGame", "wait 3.2");
    }

    void TakeItem(string item)
    {
        // Opens the item's prefab under the run root and reports a hit between the player and the
        // new object.
        Run("open Prefabs/Item/" + item + " " + Run_, "hit " + Player + " " + Run_ + "/" + item);
    }

    void Swipe(float dx, float dy)
    {
        // A swipe from (100, 100) by (dx, dy): began, one moved event at the end point, then ended
        // there.
        Run("touch began 100 100", "touch moved " + (100 + dx) + " " + (100 + dy), "touch ended " + (100 + dx) + " " + (100 + dy));
    }

    [Fact]
    public void RunCountsDistanceAndSwipesChangeLaneJumpAndSlide()
    {
        StartRunFromMenu();
        Assert.DoesNotContain("SelectStageRoot", Run("show"));
        int dis = player.attrSumStraightDis;
        Run("wait 1");
        Assert.InRange(player.attrSumStraightDis - dis, 19, 21);

        Swipe(-80, 0);
        Assert.Equal(-3f, player.transform.localPosition.x);
        Swipe(-80, 0);
        Assert.Equal(-3f, player.transform.localPosition.x);
        Swipe(80, 5);
        Assert.Equal(0f, player.transform.localPosition.x);
        Swipe(0, 80);
        Assert.Equal(3f, player.transform.localPosition.y);
        Swipe(0, -80);
        Assert.Equal(0f, player.transform.localPosition.y);
        // A downward swipe ends the jump at once and starts a slide, which gives way to sprint
        // within a second.
        Assert.Equal(Enum_PlayerAnimatorState.slide, Field<Enum_PlayerAnimatorState>("eAnimatorState"));
        Run("wait 1");
        Assert.Equal(Enum_PlayerAnimatorState.sprint, Field<Enum_PlayerAnimatorState>("eAnimatorState"));
    }

    [Fact]
    public void ShieldItemTakesEffectAndEndsAfterItsTimeLaterWhenPaused()
    {
        StartRunFromMenu();
        TakeItem("HuDun");
        Run("wait 0.1");
        Assert.True(Field<PlayerBuff>("playerBuff").bHudun);
        Assert.Contains(Player + "/Eff_Role_Defense", Run("show"));
        Assert.DoesNotContain(Run_ + "/HuDun", Run("show"));

        // Pausing the counters for 3 s pushes the shield's end back: it is ending at 4.6 s of
        // counted time and gone by 5.6 s, though 8.6 s have passed.
        player.PauseAllCounter();
        Run("wait 3");
        player.ResumeAllCounter();
        Run("wait 4.5");
        Assert.True(Field<PlayerBuff>("playerBuff").bHudun);
        Assert.Contains(Player + "/Eff_Role_Defense_end", Run("show"));
        Run("wait 1");
        Assert.False(Field<PlayerBuff>("playerBuff").bHudun);
        Assert.DoesNotContain("Eff_Role_Defense", Run("show"));
    }

    [Fact]
    public void MagnetEffectLeavesWhenTheMagnetEndsAfterASecondMagnetOrASprint()
    {
        StartRunFromMenu();
        TakeItem("CiTie");
        Run("wait 1");
        TakeItem("CiTie");
        Assert.Contains("Eff_Role_CiTie", Run("show"));
        // Seven seconds after the second magnet its effect is gone, and the same holds for a
        // magnet taken during a sprint.
        Run("wait 7");
        Assert.DoesNotContain("Eff_Role_CiTie", Run("show"));

        TakeItem("ChongCi");
        Run("wait 1");
        TakeItem("CiTie");
        Run("wait 7");
        Assert.DoesNotContain("Eff_Role_CiTie", Run("show"));
    }

    [Fact]
    public void ObstacleKillsAnUnshieldedPlayerButNotAShieldedOne()
    {
        StartRunFromMenu();
        // While the sprint lasts, an obstacle is removed without killing the player.
        TakeItem("ChongCi");
        TakeItem("ZhangAi");
        Run("wait 0.1");
        Assert.False(player.dead);
        Assert.DoesNotContain(Run_ + "/ZhangAi", Run("show"));

        // 5.6 s later the sprint is over, and the next obstacle kills the player, ends the game
        // and freezes the distance.
        Run("wait 5.5");
        TakeItem("ZhangAi");
        Assert.True(player.dead);
        Assert.True(GameMainBLL.ins.isGameOver);
        int dis = player.attrSumStraightDis;
        Run("wait 1");
        Assert.Equal(dis, player.attrSumStraightDis);
    }

    [Fact]
    public void AngerFillsAndTheSkillButtonEmptiesIt()
    {
        StartRunFromMenu();
        // The first press comes before anger is full; 10.5 s of running then fills it.
        Run("send " + Run_ + "/GameUIRoot/gameRoot ClickSkill");
        Run("wait 10.5");
        Assert.True(player.IsAngerFull());
        Run("send " + Run_ + "/GameUIRoot/gameRoot ClickSkill");
        Assert.Equal(0f, player.angerValue);
        Assert.Equal(Enum_PlayerAnimatorState.skillShow, Field<Enum_PlayerAnimatorState>("eAnimatorState"));

        // The skill animation's events are sent by name: SlowTime sets the time scale to 0.3 and
        // TimeRestore sets it back to 1.
        Run("send " + Player + "/qingjia SlowTime");
        Assert.Equal(0.3f, Time.timeScale);
        Run("send " + Player + "/qingjia DoSkill", "send " + Player + "/qingjia TimeRestore");
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains(Run_ + "/ShuangYanZan", Run("show"));
        Run("wait 8.5");
        Assert.DoesNotContain("ShuangYanZan", Run("show"));

        Run("send " + Player + "/qingjia EndSkillShow", "wait 11");
        Assert.True(player.IsAngerFull());
        Run("send " + Run_ + "/GameUIRoot/gameRoot ClickSkill");
        Assert.Equal(0f, player.angerValue);
    }

    [Fact]
    public void JumpsAndSlidesLastTheirFullTimeEachTime()
    {
        StartRunFromMenu();
        // Up, down, up: the second jump still holds y at 3 after 0.75 s and lands by 0.95 s.
        Swipe(0, 80);
        Swipe(0, -80);
        Swipe(0, 80);
        Run("wait 0.75");
        Assert.Equal(3f, player.transform.localPosition.y);
        Run("wait 0.2");
        Assert.Equal(0f, player.transform.localPosition.y);

        for (int i = 0; i < 6; i++)
        {
            Run("touch began 100 200", "touch ended 100 100", "wait 0.9");
        }
        // Seven slides are counted: one from the down swipe above and six more, each given 0.9 s
        // to finish.
        Assert.Equal(7, GodBLL.missionData.dataChengJiu.GetCount(CollectData.Enum_CountType.DiHua));
    }

    [Fact]
    public void CoinsWithinASecondShowTheCombo()
    {
        StartRunFromMenu();
        TakeItem("JinBi");
        // Coins 1.2 s apart show no combo; a third coin 0.5 s after the second does, with shuzi_2
        // on the first digit sprite.
        Run("wait 1.2");
        TakeItem("JinBi");
        Assert.DoesNotContain("LianJi_Effect", Run("show"));
        Run("wait 0.5");
        TakeItem("JinBi");
        LianJi_Effect combo = GameObject.Find(Run_ + "/GameUIRoot/LianJi_Effect").GetComponent<LianJi_Effect>();
        Assert.Equal("shuzi_2", combo.spriteNum_3[0].spriteName);
    }

    [Fact]
    public void StunItemReversesInputUntilItEnds()
    {
        StartRunFromMenu();
        TakeItem("XuanYun");
        Assert.Contains(Player + "/Eff_Role_xuanyun", Run("show"));
        Swipe(0, 80);
        Assert.Equal(Enum_PlayerAnimatorState.slide, Field<Enum_PlayerAnimatorState>("eAnimatorState"));
        Swipe(80, 0);
        Assert.Equal(-3f, player.transform.localPosition.x);
        // After 3.2 s the input translation is back to Normal, so a right swipe returns the player
        // to x 0.
        Run("wait 3.2");
        Assert.Equal(Enum_PlayerInputTranslateType.Normal, Field<Enum_PlayerInputTranslateType>("eInputTrans"));
        Swipe(80, 0);
        Assert.Equal(0f, player.transform.localPosition.x);
    }

    [Fact]
    public void SprintStatesOnlyShowTheRunEffect()
    {
        StartRunFromMenu();
        ThePlayerAnimator animator = GameObject.Find(Player + "/qingjia").GetComponent<ThePlayerAnimator>();
        foreach (Enum_PlayerAnimatorState state in System.Enum.GetValues(typeof(Enum_PlayerAnimatorState)))
        {
            // Each animator state value is set in turn; the run effect is active only for sprint,
            // sprint_qing and sprint_speedup.
            animator.SetInteger("iAnimatorState", (int)state);
            bool sprint = state == Enum_PlayerAnimatorState.sprint || state == Enum_PlayerAnimatorState.sprint_qing || state == Enum_PlayerAnimatorState.sprint_speedup;
            Assert.Equal(sprint, player.objEffect_Benpao.activeSelf);
        }
        Run("send " + Player + "/qingjia JumpEnd", "send " + Player + "/qingjia SheathBlade");
        Assert.False(Field<bool>("bArmor"));
    }

    [Fact]
    public void ViewKeepsEnemiesInRangeAndReviveClearsThem()
    {
        StartRunFromMenu();
        Run("open Prefabs/Item/DiRen " + Run_, "hit " + Player + "/playerView " + Run_ + "/DiRen");
        Run("hit " + Player + " " + Run_ + "/DiRen", "wait 0.1");
        Assert.True(player.dead);
        Assert.Contains(Run_ + "/DiRen", Run("show"));

        // Reviving clears the enemy in view and gives revive immunity, which ends within 2.6 s.
        player.DoRevive();
        Run("wait 0.1");
        Assert.False(player.dead);
        Assert.DoesNotContain(Run_ + "/DiRen", Run("show"));
        Assert.True(Field<PlayerBuff>("playerBuff").bImmunity_revive);
        Run("wait 2.6");
        Assert.False(Field<PlayerBuff>("playerBuff").bImmunity_revive);
    }

    [Fact]
    public void TeachRunWaitsForTheAskedSwipe()
    {
        // Without RestartAtMainMenu the boot opens the first role selection, and ClickNext starts
        // the teaching run.
        Run("send UI/FirstSelectRoleRoot/FirstSelectRole ClickNext", "wait 3.2");
        Assert.True(player.waitForInput);
        int dis = player.attrSumStraightDis;
        // The teaching run waits for one kind of swipe: a left swipe is ignored, while an up swipe
        // jumps and ends the wait.
        Swipe(-80, 0);
        Assert.Equal(0f, player.transform.localPosition.x);
        Assert.True(player.waitForInput);
        Swipe(0, 80);
        Assert.Equal(3f, player.transform.localPosition.y);
        Assert.False(player.waitForInput);
        Run("wait 1");
        Assert.True(player.attrSumStraightDis > dis);
    }

    [Fact]
    public void TeachRunShowsTheSkillHintAndHasNoPause()
    {
        Run("send UI/FirstSelectRoleRoot/FirstSelectRole ClickNext", "wait 3.2");
        // Pause has no effect in the teaching run: the time scale stays at 1.
        Run("send " + Run_ + "/GameUIRoot ClickPause");
        Assert.Equal(1f, Time.timeScale);
        Run("wait 10.5");
        // After 10.5 s the countdown label shows Text.Text_TouchSkillButton.
        Assert.True(GameMainBLL.ins.uiRootBLL.label_DaoJiShi.gameObject.activeSelf);
        Assert.Equal(Text.Text_TouchSkillButton, GameMainBLL.ins.uiRootBLL.label_DaoJiShi.text);
    }
}
