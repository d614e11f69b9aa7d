/*
 * Checks four small parts one at a time: the combo counter's sprites, marks and position, the
 * water and sky after entering a run, a ResNode's load and unload, and the callback run by the
 * message object's DestroySelf.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Combo display, sky and water, resource node, message object.
/// </summary>
public class SmallPartsTests : GameTest
{
    [Fact]
    public void ComboShowsItsDigitsAndMark()
    {
        Run("open Prefabs/UI/LianJi_Effect");
        LianJi_Effect combo = GameObject.Find("UI/LianJi_Effect").GetComponent<LianJi_Effect>();
        Animator animator = combo.GetComponent<Animator>();
        // The animator is switched off first, so the assert below shows that InitLianJi turns it
        // back on.
        animator.enabled = false;

        // A one-digit count uses the shuzi_ sprite in slot 0, hides slot 1 and turns on only the
        // middle objX mark, placing the combo at x = -140.
        combo.InitLianJi(5, animator);
        Assert.True(animator.enabled);
        Assert.Equal("shuzi_5", combo.spriteNum_3[0].spriteName);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(combo.objX, obj => obj.activeSelf));
        Assert.False(combo.spriteNum_3[1].gameObject.activeSelf);
        Assert.Equal(new Vector3(-140, 100, 0), combo.transform.localPosition);

        // Two digits switch to hongzi_ sprites, one per slot in order (4 then 2), show slot 1 but
        // not slot 2, turn on only the last mark and move 25 further left to x = -165.
        combo.InitLianJi(42, animator);
        Assert.Equal(new[] { "hongzi_4", "hongzi_2" }, new[] { combo.spriteNum_3[0].spriteName, combo.spriteNum_3[1].spriteName });
        Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(combo.objX, obj => obj.activeSelf));
        Assert.True(combo.spriteNum_3[1].gameObject.activeSelf);
        Assert.False(combo.spriteNum_3[2].gameObject.activeSelf);
        Assert.Equal(new Vector3(-165, 100, 0), combo.transform.localPosition);
    }

    [Fact]
    public void SkyFollowsTheCameraAndTurnsWaterFollowsQuality()
    {
        RestartAtMainMenu();
        Run("send UI/SelectStageRoot OnEnterGame", "wait 4");
        string show = Run("show");
        // After the 4 s entry wait only the waterHight variant of the water is present.
        Assert.Contains("GameMainRoot/sky/waterHight", show);
        Assert.DoesNotContain("GameMainRoot/sky/waterLow", show);

        Transform sky = GameObject.Find("God/GameMainRoot/sky").transform;
        Transform camera = GameObject.Find("God/GameMainRoot/player/camera").transform;
        float turn = sky.FindChild("skyBox").localEulerAngles.y;
        Run("wait 1");
        Assert.Equal(camera.position.z, sky.position.z);
        Assert.True(sky.position.z > 20);
        Assert.Equal(0f, sky.position.x);
        // After the 1 s wait the sky sits on the camera's z and at x 0, and skyBox has turned by
        // 30 * 0.03 = 0.9 degrees, compared to three decimals.
        Assert.Equal(turn + 30 * 0.03f, sky.FindChild("skyBox").localEulerAngles.y, 3);
    }

    [Fact]
    public void ResourceNodeLoadsAndUnloadsItsAssets()
    {
        ResNode node = new ResNode("Sky");
        Assert.NotNull(node.material);
        Assert.NotNull(node.texture);
        // Before OnDestroy the node's material is the very object Resources.Load returns.
        Assert.Same(node.material, Resources.Load("Res/Materials/Sky"));
        node.OnDestroy();
        // After OnDestroy, loading again gives new objects for both the material and the texture,
        // which the test takes as proof that the node's assets were unloaded.
        Assert.NotSame(node.material, Resources.Load("Res/Materials/Sky"));
        Assert.NotSame(node.texture, Resources.Load("Res/Texture/Sky"));
    }

    [Fact]
    public void MessageObjectCallsBackAndGoes()
    {
        Run("open Prefabs/UI/EndlessMessage");
        bool called = false;
        // The OnDestroy delegate is replaced before DestroySelf so that its call can be observed.
        GameObject.Find("UI/EndlessMessage").GetComponent<EndlessMessageBLL>().OnDestroy = () => called = true;
        Run("send UI/EndlessMessage DestroySelf");
        Assert.True(called);
        Assert.DoesNotContain("EndlessMessage", Run("show"));
    }
}
