/*
 * Drives the runner. Once StartRun sets the sprint state, Update moves it forward along local z by
 * fCurSpeed each frame, adds the step to fSumDistance and reads swipes; it stops while dead, after
 * a win, or while a teaching stage waits. Swipes and the Command methods change lane, jump or
 * slide, and jumps and slides end through TimeCounter callbacks or direct calls. OnTriggerEnter
 * sorts hits into stun, items, coins and obstacles, and an obstacle hit without protection leads
 * to Dead and GameMainBLL.GameOver; DoRevive restores the run.
 */
using UnityEngine;
using System.Collections.Generic;
using dradevan;
using dradevan.Item;
using dradevan.Tools;
using dradevan.Game;
using dradevan.Feature;
using dradevan.HeroTips;
using dradevan.MapGenerate;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 角色：跑动、换道、跳跃、下滑、碰撞、死亡与复活、动画事件
/// </summary>
public partial class PlayerManager : MonoBehaviour
{
    public static PlayerManager ins;

    #region 计时器（-1 为没有计时）
    /// <summary>
    /// SetTimeData receives the current key and its result is stored back; JumpEnd(list),
    /// SlideEnd(list) and EndLarger reset their key when the timer fires.
    /// </summary>
    int iKeyAutoAddAnger = -1;
    int iReduceEnergyKey = -1;
    int iKeyUnEquip = -1;
    int iKeyEquip = -1;
    int iKeyEndLarger = -1;
    int iWuDiFirstEffectKey = -1;
    int iCiTieKey = -1;
    int iDoubleCoinKey = -1;
    int iDoubleEnergyKey = -1;
    int iChargeRunningKey = -1;
    int iWuDiKey = -1;
    int iSpeedUpKey = -1;
    int iSkillBuffKey = -1;
    int iPowerUpKey = -1;
    int iStunnedKey = -1;
    int iSpeedUpCounterIndex = -1;
    int iImReviveKey = -1;
    int iJumpKey = -1;
    int iSlideKey = -1;
    #endregion

    #region 数值
    public float fBaseSpeed = 20f;
    public float fSpeedUpRatio = 1.5f;
    public float fPowerSpeed = 40f;
    /// <summary>
    /// Seconds the gradual slowdown takes from fPowerSpeed down to fNormalSpeed, per Update's
    /// formula.
    /// </summary>
    public float fGradually_PowerUp = 1f;
    public float fItemSpeedUpTime = 5f;
    public float fTime_ChargeRunning = 5f;
    public float fItemWuDiTime = 5f;
    public float fItemWuDiEndTime = 1f;
    public float fSkillBuff_Continous = 5f;
    public float fTimeBeStunned = 3f;
    public float fLargerTime = 5f;
    public float fLargerScale = 1.5f;
    public float fJumpTime = 0.8f;
    public float fJumpHeight = 3f;
    public float fSlideTime = 0.8f;
    /// <summary>
    /// A lane's x position is iLane times this width, so with the default 3 the lanes sit at -3, 0
    /// and 3.
    /// </summary>
    public float fLaneWidth = 3f;
    public float fSlowTimeScale = 0.3f;

    public int iMaxAnger = 100;
    public float fAddAngerDeltaTime = 1f;
    public float fAddAngerNum = 10f;

    /// <summary>
    /// A swipe must move more than this many pixels on some axis, and a Moved touch counts only
    /// after fTime_MinMove seconds, before HandleControls_touch acts on it.
    /// </summary>
    public int iPixel_Click = 20;
    public float fTime_MinMove = 0.1f;

    public string strChargeRunningIcon = "icon_chongci";
    #endregion

    #region 状态
    float fAngerValue;
    float fSpeedRatio = 1f;
    float fNormalSpeed;
    float fGraduallySpeed;
    float fCurSpeed;
    float fSumDistance;
    bool isLockSpeed;

    bool bArmor = true;
    bool bArmoring;
    bool bDead;
    bool isWin;
    bool bReviving;
    bool bQTE_Process;
    bool bCastSkill;
    bool bFlicking;
    bool bJumping;
    bool bSliding;
    bool bSolidWater;
    bool bSkillCamera;
    bool bPlayerInput = true;

    /// <summary>
    /// 当前道：-1 左，0 中，1 右
    /// </summary>
    int iLane;

    /// <summary>
    /// 教学关
    /// </summary>
    public bool isTeach;

    /// <summary>
    /// 教学关等待玩家输入
    /// </summary>
    public bool waitForInput;

    public bool dead { get; set; }

    /// <summary>
    /// Reads the distance floored to whole units, so 12.9 gives 12; setting it replaces the running
    /// float.
    /// </summary>
    public int attrSumStraightDis
    {
        get { return Mathf.FloorToInt(fSumDistance); }
        set { fSumDistance = value; }
    }

    Enum_PlayerMoveState eMoveState = Enum_PlayerMoveState.none;
    Enum_PlayerAnimatorState eAnimatorState = Enum_PlayerAnimatorState.idle;
    Enum_PlayerInputTranslateType eInputTrans = Enum_PlayerInputTranslateType.Normal;
    PlayerBuff playerBuff;
    PlayerCount playerCount;
    RoadNode currentRoadNode;
    ThePlayerAnimator playerAnimator;

    public funcBeginBuff BeginBuff;
    public AngerChange OnAngerChange;

    bool bSkillTeachShown;

    /// <summary>
    /// 连续吃金币：一秒内吃到下一个算连击
    /// </summary>
    int iLianJiNum;
    /// <summary>
    /// Time.time of the last coin, which ShowLianJi compares against its 1-second combo window.
    /// </summary>
    float fLastCoinTime;
    LianJi_Effect lianJi;
    /// <summary>
    /// Start point, start time and an in-progress flag for the current swipe; Began sets all three,
    /// and a resolved swipe clears bTouching.
    /// </summary>
    Vector2 v2TouchStart;
    float fTouchStartTime;
    bool bTouching;
    #endregion

    #region 物体
    public PlayerView playerView;
    public GameObject objEffect_Benpao;

    /// <summary>
    /// 需要换材质的模型
    /// </summary>
    public GameObject[] materials;

    Transform transPlayerShadow;
    GameObject objPlayerShadow;
    Vector3 v3ShadowPosition;
    Transform transEffectWuDi;
    Transform transCiTieEffect;
    Transform transEffectChargeRunning;
    Transform transEffectSpeedUp;
    Transform transEffectPowerUp;
    Transform transEffectCiTie;
    Transform HJ_CoinCitie;
    Transform transStunnedEffect;
    Transform transXingyunEffect;
    Transform transDanMu_hudun;
    Transform transDanMu_jinbi;
    Transform transDanMu_nengliang;
    Transform transDanMu_xifu;
    Transform[] transDanMuRight4 = new Transform[4];
    #endregion

    void Awake()
    {
        ins = this;
        playerBuff = new PlayerBuff();
        playerCount = new PlayerCount();
        // Finds the animator on the child qingjia in Awake, so the Command methods and Dead can
        // use playerAnimator.
        InitialGuadian();
    }

    void Start()
    {
        InitSpeedVar();
        // The player stands still until the countdown in GameMainBLL calls StartRun.
        ChangePlayerSpeedType(Enum_PlayerSpeedState.nomove);
        CreateShadow();
        InitXingyun_Always();
        AnimatorIdle();
    }

    void OnDestroy()
    {
        ClearSpecialTimeCounter();
        // ins is cleared only if it still points here, so a newer PlayerManager that has already
        // run Awake keeps its reference.
        if (ins == this)
        {
            ins = null;
        }
    }

    void Update()
    {
        // Runs every frame, even when the player is not moving.
        UpdateMeterial();

        //教学关等待输入时停下
        if (bDead || isWin || waitForInput || eMoveState != Enum_PlayerMoveState.sprint)
        {
            // Nothing moves and no input is read until StartRun or DoRevive sets the sprint state,
            // nor after death, a win, or while a teaching stage waits.
            return;
        }

        if (playerBuff.bGradually)
        {
            // Speed falls linearly by (fPowerSpeed - fNormalSpeed) / fGradually_PowerUp per second
            // and is clamped at fNormalSpeed; with 40, 20 and 1 it drops 20 per second, from 40 to
            // 20 in one second.
            fGraduallySpeed = Mathf.Max(fGraduallySpeed - (fPowerSpeed - fNormalSpeed) / fGradually_PowerUp * Time.deltaTime, fNormalSpeed);
            fCurSpeed = fGraduallySpeed;
        }

        float fDis = fCurSpeed * Time.deltaTime;
        transform.localPosition += new Vector3(0, 0, fDis);
        // Distance adds up only while sprinting, so the distance GameOver logs leaves out the
        // countdown.
        fSumDistance += fDis;

        // Input is read after moving and skipped while paused or while SetPlayerInput has turned
        // it off.
        if (bPlayerInput && !GodBLL.isPause)
        {
            HandleControls_touch();
        }
    }

    /// <summary>
    /// 倒计时结束，开始跑
    /// </summary>
    public void StartRun()
    {
        // Repeated calls are ignored, so the end of the countdown and a skip can both call this.
        if (eMoveState == Enum_PlayerMoveState.sprint)
        {
            return;
        }
        eMoveState = Enum_PlayerMoveState.sprint;
        ChangePlayerSpeedType(Enum_PlayerSpeedState.normal);
        DrawBlade();
        AnimatorSprint();
        StartCountAnger();
    }

    #region 速度
    public void ChangePlayerSpeedType(Enum_PlayerSpeedState state)
    {
        switch (state)
        {
            case Enum_PlayerSpeedState.nomove:
                fCurSpeed = 0;
                break;
            case Enum_PlayerSpeedState.normal:
                fCurSpeed = fNormalSpeed;
                break;
            case Enum_PlayerSpeedState.speedUp:
                fCurSpeed = fNormalSpeed * fSpeedUpRatio;
                break;
            case Enum_PlayerSpeedState.powerUp:
                fCurSpeed = fPowerSpeed;
                break;
            case Enum_PlayerSpeedState.speedDowning:
                // speedDowning leaves fCurSpeed as it is and only seeds fGraduallySpeed from it;
                // Update then lowers the speed while playerBuff.bGradually is set.
                fGraduallySpeed = fCurSpeed;
                break;
        }
    }

    /// <summary>
    /// 还有加速效果时保持加速，否则恢复正常速度
    /// </summary>
    public void RecoverPlayerSpeed()
    {
        if (bDead)
        {
            return;
        }
        // Any of the three speed buffs keeps fNormalSpeed times fSpeedUpRatio, for example 20 ×
        // 1.5 = 30; a dead player keeps speed 0.
        if (playerBuff.bSpeedUp || playerBuff.bSkillBuff || playerBuff.bChargeRunning)
        {
            ChangePlayerSpeedType(Enum_PlayerSpeedState.speedUp);
        }
        else
        {
            ChangePlayerSpeedType(Enum_PlayerSpeedState.normal);
        }
    }

    int GetRoleLevel()
    {
        return GodBLL.GetChongkeLevel();
    }
    #endregion

    #region 输入
    public void SetPlayerInput(bool isOn)
    {
        bPlayerInput = isOn;
    }

    /// <summary>
    /// 手指滑动
    /// </summary>
    void HandleControls_touch()
    {
        if (Input.touchCount == 0)
        {
            return;
        }
        // Only the first touch is read.
        Touch touch = Input.touches[0];
        if (touch.phase == TouchPhase.Began)
        {
            v2TouchStart = touch.position;
            fTouchStartTime = Time.time;
            bTouching = true;
            return;
        }
        // Nothing happens unless a Began was seen first; a Moved touch is held back until
        // fTime_MinMove seconds have passed, while other phases are judged at once.
        if (!bTouching || (touch.phase == TouchPhase.Moved && Time.time - fTouchStartTime <= fTime_MinMove))
        {
            return;
        }

        Vector2 v2 = touch.position - v2TouchStart;
        // A move within iPixel_Click on both axes counts as a tap, not a swipe; a touch that is
        // still moving stays tracked, and any other phase ends tracking without a command.
        if (Mathf.Abs(v2.x) <= iPixel_Click && Mathf.Abs(v2.y) <= iPixel_Click)
        {
            bTouching = touch.phase == TouchPhase.Moved;
            return;
        }
        bTouching = false;

        // The larger axis wins, and ties count as vertical. AllReverse flips both axes, so with it
        // a swipe of (5, 40) slides and a right swipe moves left.
        bool bReverse = eInputTrans == Enum_PlayerInputTranslateType.AllReverse;
        if (Mathf.Abs(v2.y) >= Mathf.Abs(v2.x))
        {
            if ((v2.y > 0) != bReverse)
            {
                CommandUp();
            }
            else
            {
                CommandDown();
            }
        }
        else if ((v2.x > 0) != bReverse)
        {
            CommandRight();
        }
        else
        {
            CommandLeft();
        }
    }

    public void CommandLeft()
    {
        ChangeLane(-1);
    }

    public void CommandRight()
    {
        ChangeLane(1);
    }

    void ChangeLane(int iDir)
    {
        // Lanes are limited to -1, 0 and 1; a move past the edge, or any move while dead, is
        // dropped, so CommandRight from lane 1 does nothing.
        if (bDead || iLane + iDir < -1 || iLane + iDir > 1)
        {
            return;
        }
        iLane += iDir;
        Vector3 v3 = transform.localPosition;
        // Snaps x straight to the lane; from lane -1 with width 3 it becomes -3.
        v3.x = iLane * fLaneWidth;
        transform.localPosition = v3;
    }

    /// <summary>
    /// 跳跃
    /// </summary>
    public void CommandUp()
    {
        if (bDead || bJumping)
        {
            return;
        }
        // A jump cuts a slide short, and CommandDown cuts a jump short, so only one is active at a
        // time.
        SlideEnd();
        bJumping = true;
        Vector3 v3 = transform.localPosition;
        // The height is set at once, and JumpEnd puts y back to 0.
        v3.y = fJumpHeight;
        transform.localPosition = v3;
        eAnimatorState = Enum_PlayerAnimatorState.jump;
        playerAnimator.SetInteger("iAnimatorState", (int)eAnimatorState);
        // The current key is passed in and the returned one kept; after fJumpTime seconds
        // JumpEnd(list) sets it back to -1 and lands the player.
        iJumpKey = TimeCounter.SetTimeData(iJumpKey, fJumpTime, JumpEnd, null, true);
        playerCount.CountMission(CollectData.Enum_CountType.TiaoYue, MissionData.Enum_ChengJiuCheckType.PlayerControl);
    }

    /// <summary>
    /// 下滑
    /// </summary>
    public void CommandDown()
    {
        if (bDead || bSliding)
        {
            return;
        }
        // Ends any jump first, which also puts the height back to 0.
        JumpEnd();
        bSliding = true;
        eAnimatorState = Enum_PlayerAnimatorState.slide;
        playerAnimator.SetInteger("iAnimatorState", (int)eAnimatorState);
        iSlideKey = TimeCounter.SetTimeData(iSlideKey, fSlideTime, SlideEnd, null, true);
        playerCount.CountMission(CollectData.Enum_CountType.DiHua, MissionData.Enum_ChengJiuCheckType.PlayerControl);
    }

    void JumpEnd(List<object> list)
    {
        // Clears the key before landing, so the next jump starts with no timer recorded.
        iJumpKey = -1;
        JumpEnd();
    }

    void SlideEnd(List<object> list)
    {
        iSlideKey = -1;
        SlideEnd();
    }

    void SlideEnd()
    {
        // Returns early when no slide is active, so an early end from CommandUp and the later
        // timer callback run CCShowEnd only once.
        if (!bSliding)
        {
            return;
        }
        bSliding = false;
        CCShowEnd();
    }

    /// <summary>
    /// 教学关：做对了动作，继续跑
    /// </summary>
    public void TeachSuccess()
    {
        // Resumes both the run, which Update holds while waitForInput is set, and touch input.
        waitForInput = false;
        SetPlayerInput(true);
    }
    #endregion

    #region 碰撞
    public void OnTriggerEnter(Collider colliderObj)
    {
        // Collisions are ignored after death and while GameMainBLL locks all triggers.
        if (bDead || GameMainBLL.ins.isLockAllTrigger)
        {
            return;
        }
        ItemTrigger trigger = colliderObj.gameObject.GetComponent<ItemTrigger>();
        // Only colliders that carry an ItemTrigger with an itemNode count.
        if (trigger == null || trigger.itemNode == null)
        {
            return;
        }

        ItemNode item = trigger.itemNode;
        // The stun effect is checked before the item type, so a stunning item never reaches the
        // switch.
        if (trigger.itemSingleEffect == Enum_ItemSingleEffect.XuanYun)
        {
            BeStunned();
            item.AddToBuffer();
            return;
        }
        switch (item.type)
        {
            case Enum_ItemType.DaoJu:
                CheckDaoJuEffect(item, trigger);
                item.AddToBuffer();
                playerCount.CountMission(CollectData.Enum_CountType.ShouJiDaoJu, MissionData.Enum_ChengJiuCheckType.EarnItem);
                break;
            case Enum_ItemType.JinBi:
                // The double coin buff makes each coin worth 2 instead of 1 toward
                // iStageEarnMoney.
                GameMainBLL.ins.iStageEarnMoney += playerBuff.bDoubleCoin ? 2 : 1;
                item.AddToBuffer();
                ShowLianJi();
                playerCount.CountMission(CollectData.Enum_CountType.ChiJinBi, MissionData.Enum_ChengJiuCheckType.EarnItem);
                break;
            case Enum_ItemType.Enemy:
            case Enum_ItemType.Collider:
                // Enemies and colliders are cleared without harm under a shield, revive immunity
                // or a charge run; otherwise the player dies.
                if (playerBuff.bHudun || playerBuff.bImmunity_revive || playerBuff.bChargeRunning)
                {
                    item.AddToBuffer();
                }
                else
                {
                    Dead();
                }
                break;
        }
    }

    /// <summary>
    /// 连击：从第二个金币起显示连击数
    /// </summary>
    void ShowLianJi()
    {
        // A coin within 1 second of the last one extends the combo, or else the count restarts at
        // 1; coins at 0.0, 0.6 and 1.3 give 1, 2 and 3, but a gap of 1.2 gives 1 again.
        iLianJiNum = Time.time - fLastCoinTime <= 1f ? iLianJiNum + 1 : 1;
        fLastCoinTime = Time.time;
        if (iLianJiNum < 2)
        {
            return;
        }
        if (lianJi == null)
        {
            // The combo effect is created once under the game UI root and reused for later combos.
            lianJi = ConstTools.LoadNewPrefab("LianJi_Effect", Enum_PrefabType.UI, GameMainBLL.ins.uiRootBLL.transform).GetComponent<LianJi_Effect>();
        }
        lianJi.InitLianJi(iLianJiNum, lianJi.GetComponent<Animator>());
    }

    /// <summary>
    /// 角色死亡
    /// </summary>
    void Dead()
    {
        // Sets both bDead and the public dead property; the checks in this class read bDead.
        bDead = true;
        dead = true;
        eMoveState = Enum_PlayerMoveState.none;
        ChangePlayerSpeedType(Enum_PlayerSpeedState.nomove);
        eAnimatorState = Enum_PlayerAnimatorState.dead;
        playerAnimator.SetInteger("iAnimatorState", (int)eAnimatorState);
        RemoveCiTieEffect_Xifu();
        playerCount.CountMission(CollectData.Enum_CountType.JueSeSiWang, MissionData.Enum_ChengJiuCheckType.PlayerAction);
        GameMainBLL.ins.GameOver();
    }

    /// <summary>
    /// 复活：清掉视野里的物体，闪烁无敌一段时间
    /// </summary>
    public void DoRevive()
    {
        bDead = false;
        dead = false;
        bReviving = true;
        playerView.Revive(true);
        ActiveImmunityRevive();
        LoadXingyun_Short();
        eMoveState = Enum_PlayerMoveState.sprint;
        ChangePlayerSpeedType(Enum_PlayerSpeedState.normal);
        AnimatorSprint();
        // Anger counting restarts only when no anger timer is running and the bar is not full.
        if (iKeyAutoAddAnger == -1 && !IsAngerFull())
        {
            StartCountAnger();
        }
        // bReviving is true only while this method runs.
        bReviving = false;
        playerCount.CountMission(CollectData.Enum_CountType.FuHuoCiShu, MissionData.Enum_ChengJiuCheckType.PlayerAction);
    }
    #endregion

    #region 道具
    /// <summary>
    /// 狂暴：变大
    /// </summary>
    void BeginDoLarger()
    {
        transform.localScale = Vector3.one * fLargerScale;
        // A second pickup before the end passes the running key back to TimeCounter; EndLarger
        // restores scale 1 and clears the key.
        iKeyEndLarger = TimeCounter.SetTimeData(iKeyEndLarger, fLargerTime, EndLarger);
    }

    void EndLarger(List<object> list)
    {
        transform.localScale = Vector3.one;
        iKeyEndLarger = -1;
    }

    /// <summary>
    /// 冲刺时水面可以跑
    /// </summary>
    void StartSolidWater()
    {
        bSolidWater = true;
        // AddTimeData keeps no key, so each call schedules its own end; EndSolidWater keeps water
        // solid while a charge run is still active.
        TimeCounter.AddTimeData(fTime_ChargeRunning, EndSolidWater);
    }

    void EndSolidWater(List<object> list)
    {
        bSolidWater = playerBuff.bChargeRunning;
    }
    #endregion

    #region 技能
    /// <summary>
    /// 教学关第一次怒气满时提示点技能按键
    /// </summary>
    bool ShowSkillTeach()
    {
        // Only the first call in a teaching stage shows the hint and returns true; later calls,
        // and any call outside teaching, return false.
        if (!isTeach || bSkillTeachShown)
        {
            return false;
        }
        bSkillTeachShown = true;
        // Reuses the countdown label to show the skill-button hint.
        GameMainBLL.ins.uiRootBLL.label_DaoJiShi.gameObject.SetActive(true);
        GameMainBLL.ins.uiRootBLL.label_DaoJiShi.text = Text.Text_TouchSkillButton;
        return true;
    }

    /// <summary>
    /// 开始放技能的表演
    /// </summary>
    void DoSkillShow()
    {
        bCastSkill = true;
        bSkillCamera = true;
        eAnimatorState = Enum_PlayerAnimatorState.skillShow;
        playerAnimator.SetInteger("iAnimatorState", (int)eAnimatorState);
    }
    #endregion

    #region 模型
    void InitialGuadian()
    {
        if (playerAnimator == null)
        {
            // Needs a child named qingjia with a ThePlayerAnimator; without it Awake throws.
            playerAnimator = transform.FindChild("qingjia").GetComponent<ThePlayerAnimator>();
        }
    }

    void ChangePlayerModel(bool isShow)
    {
        playerAnimator.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 收刀：轻甲
    /// </summary>
    public void SheathBlade()
    {
        bArmor = false;
    }
    #endregion

    #region 动画事件
    public void SoundJiaoBu()
    {
        SoundManager.PlayerSoundEffect(Enum_SoundEffect.Sound_JiaoBu);
    }

    /// <summary>
    /// 跳跃结束，落地
    /// </summary>
    public void JumpEnd()
    {
        // CommandDown, the jump timer and outside callers can all end the jump; the guard lets
        // only the first run CCShowEnd.
        if (!bJumping)
        {
            return;
        }
        bJumping = false;
        Vector3 v3 = transform.localPosition;
        v3.y = 0;
        transform.localPosition = v3;
        CCShowEnd();
    }

    public void AttackEnd()
    {
        CCShowEnd();
    }

    public void SheathEnd()
    {
        CCShowEnd();
    }

    public void LoadAttackEffect(int iAttack)
    {
        EffectManager.LoadEffect("Eff_Attack_" + iAttack, transform, Vector3.zero, Quaternion.identity);
    }

    /// <summary>
    /// 攻击打中：视野里的敌人消失
    /// </summary>
    public void HurtPoint()
    {
        playerView.ActionAfterDead(false);
    }

    /// <summary>
    /// 拔刀：重甲
    /// </summary>
    public void DrawBlade()
    {
        bArmor = true;
    }

    public void CombineBlade()
    {
        EffectManager.LoadEffect("Eff_Skill_Combine", transform, Vector3.zero, Quaternion.identity);
    }

    /// <summary>
    /// 子弹时间
    /// </summary>
    public void SlowTime()
    {
        // Sets the global time scale to fSlowTimeScale, 0.3 by default; TimeRestore sets it back
        // to 1, and GameMainBLL.OnDestroy also resets it.
        GameRootBLL.SetTimeScale(fSlowTimeScale);
    }

    /// <summary>
    /// 放出技能：视野里的物体都飞走，生成角色的技能物体
    /// </summary>
    public void DoSkill()
    {
        playerView.Action_EverythingFly(true);
        // Picks the skill object by role: Wanglele gets ShuangYanZan, and every other role gets
        // YanTieSui.
        string strSkill = GodBLL.roleType_NSNS == RoleData.NSNS_RoleType.Wanglele ? "ShuangYanZan" : "YanTieSui";
        Transform transSkill = EffectManager.LoadEffect(strSkill, null);
        if (transSkill != null)
        {
            // The effect is placed under the player's parent at the player's position, so it moves
            // in the runner's space rather than with the runner.
            transSkill.parent = transform.parent;
            transSkill.position = transform.position;
        }
    }

    public void EndSkillCamera()
    {
        bSkillCamera = false;
    }

    public void EndSkillShow()
    {
        bCastSkill = false;
        bSkillCamera = false;
        CCShowEnd();
        // After the skill show ends, anger counting restarts on the same terms as in DoRevive.
        if (iKeyAutoAddAnger == -1 && !IsAngerFull())
        {
            StartCountAnger();
        }
    }

    public void JieLiEnd()
    {
        CCShowEnd();
    }

    public void LoadJieliEffect()
    {
        EffectManager.LoadEffect("Eff_JieLi", transform, Vector3.zero, Quaternion.identity);
    }

    public void SGShowEnd()
    {
        CCShowEnd();
    }

    public void VictoryShowEnd()
    {
        // isWin stops Update from moving the player or reading input.
        isWin = true;
        AnimatorIdle();
    }

    /// <summary>
    /// 时间恢复正常
    /// </summary>
    public void TimeRestore()
    {
        GameRootBLL.SetTimeScale(1);
    }

    public void VictoryEffect_OnZhuzi_3D()
    {
        EffectManager.LoadEffect("Eff_Victory_3D", transform, Vector3.zero, Quaternion.identity);
    }

    public void VictoryEffect_OnZhuzi_2D()
    {
        GameMainBLL.ins.uiRootBLL.ShowUIEffect("Eff_Victory_2D", Vector3.zero, Vector3.one);
    }

    public void HeroShowEnd()
    {
        CCShowEnd();
    }
    #endregion
}
