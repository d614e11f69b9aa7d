/*
 * Runs one round. Awake resets the view mode, the in-game role type and the per-round mission
 * counters, and Update counts fDaoJiShi down and then starts the player through JumpDaoJiShi.
 * Pause, in endless mode only, sets GodBLL.isPause, sets the time scale to 0, stops the player's
 * counters and opens the pause screen; Resume undoes the first three. GameOver flags the round and
 * opens the fail screen for the current mode. OnDestroy saves missions and clears the pause and
 * the time scale, so the next scene starts unpaused.
 */
using UnityEngine;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 一局游戏：开始倒计时、暂停与继续、游戏结束
/// </summary>
public class GameMainBLL : MonoBehaviour
{
    public static GameMainBLL ins;

    public static Enum_ViewModel viewModel = Enum_ViewModel.Normal;

    public GameUIRootBLL uiRootBLL;
    public Shader shaderBase;
    public Shader shaderBorder;

    public bool isGameOver;
    public bool isRevive;
    public bool isLockAllTrigger;

    /// <summary>
    /// 本局赚的钱
    /// </summary>
    public int iStageEarnMoney;

    /// <summary>
    /// 开始倒计时
    /// </summary>
    public float fDaoJiShi = 3f;

    void Awake()
    {
        ins = this;
        viewModel = Enum_ViewModel.Normal;
        GodBLL.roleTypeInGame = (dradevan.Role.Enum_RoleType)GodBLL.formType_NSNS;
        //单关任务每局重新计数
        GodBLL.missionData.ResetNoAddUpMissionData();
    }

    void Update()
    {
        if (fDaoJiShi > 0)
        {
            fDaoJiShi -= Time.deltaTime;
            // Shows the remaining seconds rounded up: with 2.4 left it shows 3, and with 0.2 left
            // it shows 1.
            uiRootBLL.label_DaoJiShi.text = Mathf.FloorToInt(fDaoJiShi + 1).ToString();
            if (fDaoJiShi <= 0)
            {
                JumpDaoJiShi();
            }
        }
    }

    /// <summary>
    /// 跳过倒计时，开始跑
    /// </summary>
    public void JumpDaoJiShi()
    {
        // Skipping the countdown while paused resumes first, so the run does not start with the
        // time scale at 0.
        if (GodBLL.isPause)
        {
            Resume();
        }
        fDaoJiShi = 0;
        uiRootBLL.label_DaoJiShi.gameObject.SetActive(false);
        PlayerManager.ins.StartRun();
    }

    void OnDestroy()
    {
        GodBLL.missionData.SaveAll();
        GodBLL.isPause = false;
        GameRootBLL.SetTimeScale(1);
    }

    /// <summary>
    /// 暂停：只有无尽模式有暂停界面；时间与角色的计时停下
    /// </summary>
    public void Pause()
    {
        if (!ConstValue.isEndless)
        {
            return;
        }
        GodBLL.isPause = true;
        GameRootBLL.SetTimeScale(0);
        PlayerManager.ins.PauseAllCounter();
        Transform trans = ConstTools.NewPrefab("GamePause_Endless", Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
        trans.GetComponent<GamePause_Endless>().objGameMainBLL = gameObject;
    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    public void Resume()
    {
        GodBLL.isPause = false;
        GameRootBLL.SetTimeScale(1);
        PlayerManager.ins.ResumeAllCounter();
    }

    /// <summary>
    /// 游戏结束：打开复活界面
    /// </summary>
    public void GameOver()
    {
        isGameOver = true;
        Debug.Log("游戏结束 距离: " + PlayerManager.ins.attrSumStraightDis);
        ConstTools.NewPrefab(ConstValue.isEndless ? "GameFailBLL_Endless" : "GameFailBLL", Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
    }
}
