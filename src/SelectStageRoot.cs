/*
 * Main menu actions: each opens the next screen or the game from a pool, and most destroy the menu
 * object. LoadGame is the shared step, also used by BigLoadingRoot, that marks the state running
 * and spawns GameMainRoot into the God pool.
 */
using UnityEngine;
using dradevan.Tools;

/// <summary>
/// 主菜单：进入教学关、无尽模式、商城
/// </summary>
public class SelectStageRoot : MonoBehaviour
{
    public static Enum_ItemID_Endless ID_Endless = Enum_ItemID_Endless.None;

    /// <summary>
    /// 进入教学关
    /// </summary>
    public static void OnEnterTeach()
    {
        ConstValue.isEndless = false;
        Transform transRun = LoadGame();
        // TeachRoot is parented under the GameMainRoot that LoadGame just returned.
        ConstTools.LoadNewPrefab("TeachRoot", Enum_PrefabType.Game, transRun);
        // PlayerManager.ins is read only after LoadGame has spawned the game root.
        PlayerManager.ins.waitForInput = true;
        PlayerManager.ins.isTeach = true;
    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    public void OnEnterGame()
    {
        LoadGame();
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// 无尽模式：打开道具抽取
    /// </summary>
    public void ClickEndless()
    {
        Transform trans = ConstTools.NewPrefab("EndlessStart", Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
        // The menu is not destroyed here; the EndlessStart screen gets this root through ssRoot.
        trans.GetComponent<EndlessStart>().ssRoot = this;
    }

    /// <summary>
    /// 打开商城
    /// </summary>
    public void ClickShop()
    {
        ConstTools.NewPrefab("ShangCheng_Big_UIRoot", Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
        GameObject.Destroy(gameObject);
    }

    /// <summary>
    /// 打开任务界面
    /// </summary>
    public void ClickMission()
    {
        ConstTools.NewPrefab("MissonView", Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
        GameObject.Destroy(gameObject);
    }

    public static Transform LoadGame()
    {
        // The state is set before spawning, so code that runs during the spawn already sees
        // Game_Running.
        GodBLL.gameState = Enum_GameState.Game_Running;
        return ConstTools.NewPrefab("GameMainRoot", Enum_PrefabType.Game, Enum_PoolName.God.ToString());
    }
}
