/*
 * Handles tutorial swipe input. Each frame it reads the first touch, turns it into a swipe
 * direction and forwards the command to PlayerManager only when the direction matches AimAction; a
 * match also reports TeachSuccess. The thresholds are copied from PlayerManager in Start, so
 * PlayerManager.ins must already exist. A swipe is judged once the finger has moved past the
 * minimum time, or when the touch ends or is cancelled. m_swipe is cleared after a direction is
 * found, so one touch fires at most once. The mouse path mirrors this logic using MouseTouch
 * phases, but Update calls only the touch handler.
 */
using UnityEngine;
using dradevan.Tools;

public class TeachInput : MonoBehaviour {
    private int iPixel_Click;
    private float fTime_MinMove;
    
    //期望的动作
    public Enum_PlayerAction AimAction;
    private Swipe m_swipe = null;
    private SwipeDir m_eSwipeDir = SwipeDir.None;
    private MouseTouch m_MouseTouch;
    public void Start()
    {
        m_MouseTouch = new MouseTouch();
        m_MouseTouch.Start();
        m_swipe = new Swipe();
        iPixel_Click = PlayerManager.ins.iPixel_Click;
        fTime_MinMove = PlayerManager.ins.fTime_MinMove;
    }

    public void Update()
    {
        // The pause and game-over checks apply only when a GameMainBLL instance exists.
        if (!PlayerManager.ins.waitForInput)
            return;

        if (GameMainBLL.ins != null)
        {
            if (GodBLL.isPause || GameMainBLL.ins.isGameOver)
                return;
        }

        HandleControls_touch();
    }

    void FixedUpdate()
    {

    }
    /// <summary>
    /// 处理手指滑动
    /// </summary>
    public void HandleControls_touch()
    {
        // Handle screen touches.
        if (Input.touchCount > 0)
        {
            // Only the first touch counts; other fingers are ignored.
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Began)
            {
                dradevan.Tools.Debug.Log("手指按下时间" + Time.time);
                // A new Began discards any unfinished swipe.
                m_swipe = new Swipe();
                m_swipe.start = touch.position;
                m_swipe.startTime = Time.time;
            }
            else if (m_swipe != null)
            {
                // A Moved phase is judged only after fTime_MinMove seconds, so early jitter cannot
                // decide the direction. An Ended or Canceled phase is always judged.
                if ((touch.phase == TouchPhase.Moved
                     && (Time.time - m_swipe.startTime) > fTime_MinMove)
                    || touch.phase == TouchPhase.Canceled
                    || touch.phase == TouchPhase.Ended)
                {
                    dradevan.Tools.Debug.Log("判定手指划动成立的时间" + Time.time);
                    dradevan.Tools.Debug.Log("时间差为" + (Time.time - m_swipe.startTime));
                    m_swipe.endTime = Time.time;
                    m_swipe.end = touch.position;

                    SwipeDir eSwipeDir = AnalyzeSwipe(m_swipe);

                    //不做超时判断，主要是正常玩的时候左右滑很容易超时
                    if (eSwipeDir != SwipeDir.None)
                    {
                        HandleSwipe(eSwipeDir);
                        // Clearing the swipe stops the rest of this touch from firing again before
                        // the next Began.
                        m_swipe = null;
                    }
                }
            }
            // A touch that ends inside the dead zone drops its swipe.
            if (touch.phase == TouchPhase.Ended && m_swipe != null)
            {
                m_swipe.endTime = Time.time;
                m_swipe.end = touch.position;
                if (AnalyzeSwipe(m_swipe) == SwipeDir.None)
                {
                    m_swipe = null;
                }
            }
        }
    }

    /// <summary>
    /// Same flow as the touch handler, driven by the phase that UpdateMousePhase computes.
    /// </summary>
    public void HandleControls_mouse()
    {
        if (m_MouseTouch.phase != MouseTouchPhase.None)
        {
            // Handle screen touches.
            if (m_MouseTouch.phase == MouseTouchPhase.Began)
            {
                m_swipe = new Swipe();
                m_swipe.start = m_MouseTouch.vecNow;
                m_swipe.startTime = Time.time;
            }
            if (m_swipe != null)
            {
                if ((m_MouseTouch.phase == MouseTouchPhase.Moved
                    && (Time.time - m_swipe.startTime) > fTime_MinMove)
                    || m_MouseTouch.phase == MouseTouchPhase.Canceled
                    || m_MouseTouch.phase == MouseTouchPhase.Ended)
                {
                    m_swipe.endTime = Time.time;
                    m_swipe.end = m_MouseTouch.vecNow;

                    SwipeDir eSwipeDir = AnalyzeSwipe(m_swipe);

                    //不做超时判断，主要是正常玩的时候左右滑很容易超时
                    if (eSwipeDir != SwipeDir.None)
                    {
                        HandleSwipe(eSwipeDir);
                        m_swipe = null;
                    }
                }
            }
            if (m_MouseTouch.phase == MouseTouchPhase.Ended && m_swipe != null)
            {
                m_swipe.endTime = Time.time;
                m_swipe.end = m_MouseTouch.vecNow;
                if (AnalyzeSwipe(m_swipe) == SwipeDir.None)
                {
                    m_swipe = null;
                }
            }
        }
    }

    /// <summary>
    /// 分析手指的滑动方向
    /// </summary>
    /// <param name="swipe"></param>
    /// <returns></returns>
    SwipeDir AnalyzeSwipe(Swipe swipe)
    {
        Vector3 v3Swipe = swipe.end - swipe.start;
        SwipeDir eSwipeDir = SwipeDir.None;

        // Dead zone: if both axes move at most iPixel_Click, no direction is returned. For
        // example, with a threshold of 20, a move of (10, 15) gives None.
        if (Mathf.Abs(v3Swipe.x) <= iPixel_Click && Mathf.Abs(v3Swipe.y) <= iPixel_Click)
        {
            return SwipeDir.None;
        }

        // The larger axis wins, and ties count as vertical. For example, (30, -30) gives Down.
        if (Mathf.Abs(v3Swipe.y) >= Mathf.Abs(v3Swipe.x))
        {
            if (v3Swipe.y > 0)
            {
                eSwipeDir = SwipeDir.Up;
            }
            else
            {
                eSwipeDir = SwipeDir.Down;
            }
        }
        else
        {
            if (v3Swipe.x > 0)
            {
                eSwipeDir = SwipeDir.Right;
            }
            else
            {
                eSwipeDir = SwipeDir.Left;
            }
        }
        return eSwipeDir;
    }
    
	private void HandleSwipe(SwipeDir swipeDir)
    {
        // Only the direction matching AimAction sends a command; all others are silently ignored.
        if (!PlayerManager.ins.waitForInput)
            return;

        bool bSuccess = false;
        switch (swipeDir)
        {
            case SwipeDir.Left:
                if (AimAction == Enum_PlayerAction.MoveLeft)
                {
                    bSuccess = true;
                    PlayerManager.ins.CommandLeft();
                }
                break;
            case SwipeDir.Right:
                if (AimAction == Enum_PlayerAction.MoveRight)
                {
                    bSuccess = true;
                    PlayerManager.ins.CommandRight();
                }
                break;
            case SwipeDir.Up:
                if (AimAction == Enum_PlayerAction.Jump)
                {
                    bSuccess = true;
                    PlayerManager.ins.CommandUp();
                }
                break;
            case SwipeDir.Down:
                if (AimAction == Enum_PlayerAction.Slide)
                {
                    bSuccess = true;
                    PlayerManager.ins.CommandDown();
                }
                break;
        }
        if(bSuccess)
            PlayerManager.ins.TeachSuccess();
    }

    public void UpdateMousePhase()
    {
        m_MouseTouch.UpdatePhase();
    }
}
