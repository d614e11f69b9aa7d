/*
 * Holds the running game root as the static ins and switches between the normal and HuanJing
 * views: LoadHuanJing sets the view and tells the player, then schedules QuitHuanJing after
 * fHuanJingTime seconds.
 */
using UnityEngine;
using dradevan.Tools;

/// <summary>
/// 一局游戏的根：时间缩放、幻境
/// </summary>
public class GameRootBLL : MonoBehaviour
{
    public static GameRootBLL ins;

    /// <summary>
    /// 幻境持续时间
    /// </summary>
    public float fHuanJingTime = 10f;

    void Awake()
    {
        ins = this;
    }

    public static void SetTimeScale(float timeScale)
    {
        // Time.timeScale is global in Unity, so this also scales Time.time and Time.deltaTime for
        // every other script.
        Time.timeScale = timeScale;
    }

    /// <summary>
    /// 进入幻境，到时退出
    /// </summary>
    public void LoadHuanJing()
    {
        GameMainBLL.viewModel = Enum_ViewModel.HuanJing;
        PlayerManager.ins.EnterHuanjing();
        TimeCounter.AddTimeData(fHuanJingTime, QuitHuanJing, null, true);
    }

    void QuitHuanJing(System.Collections.Generic.List<object> list)
    {
        // The timer's parameter list is not used; quitting just restores the Normal view and tells
        // the player.
        GameMainBLL.viewModel = Enum_ViewModel.Normal;
        PlayerManager.ins.QuitHuanjing();
    }
}
