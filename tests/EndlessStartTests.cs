/*
 * Opens the endless item draw from the menu and starts it with Click1. The test samples the draw's
 * label while it spins and again after it stops. It checks that the final effect lands on the
 * aimed slot with that slot's text, and that Click2 replaces both menus with an endless run.
 */
using dradevan.Tools;
using UnityEngine;
using Xunit;

/// <summary>
/// The endless mode's item draw, opened from the main menu.
/// </summary>
public class EndlessStartTests : GameTest
{
    const string Draw = "UI/EndlessStart";

    [Fact]
    public void DrawSpinsSlowsStopsOnTheAimedItemAndEntersTheEndlessRun()
    {
        RestartAtMainMenu();
        Run("send UI/SelectStageRoot ClickEndless", "wait 0.1", "send " + Draw + " Click1");
        EndlessStart draw = GameObject.Find(Draw).GetComponent<EndlessStart>();
        // objEffectFinal is reached through the parent of objEffectSteping rather than by a path
        // from the draw.
        GameObject final = GameObject.Find(Draw + "/objEffectSteping").transform.parent.FindChild("objEffectFinal").gameObject;

        Run("wait 0.5");
        string label = GameObject.Find(Draw + "/label_text").GetComponent<UILabel>().text;
        Run("wait 0.3");
        // 0.8 s after Click1 the draw is still spinning: no final effect yet, and the label has
        // changed since 0.5 s.
        Assert.False(final.activeSelf);
        Assert.NotEqual(label, GameObject.Find(Draw + "/label_text").GetComponent<UILabel>().text);

        Run("wait 6");
        Assert.True(final.activeSelf);
        Assert.Equal(draw.arrHead[draw.iAimHead].transform.localPosition, final.transform.localPosition);
        Assert.Equal(Text.arrItemText_Endless[2, draw.iAimHead], GameObject.Find(Draw + "/label_text").GetComponent<UILabel>().text);
        Assert.Equal(Text.arrItemText_Endless[0, 3], GameObject.Find(Draw + "/per[3]/spriteIcon").GetComponent<UISprite>().spriteName);

        Run("send " + Draw + " Click2", "wait 0.1");
        string show = Run("show");
        Assert.DoesNotContain("EndlessStart", show);
        Assert.DoesNotContain("SelectStageRoot", show);
        Assert.Contains("God/GameMainRoot/player", show);
        Assert.True(ConstValue.isEndless);
    }
}
