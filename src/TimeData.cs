/*
 * Represents one countdown that fires a callback once its running time reaches fNeedTime, measured
 * on Time.time or realtimeSinceStartup. Pause and Resume freeze the clock by tracking paused
 * spans, Clear disarms it, and Set re-arms it so the same object can be reused with a new duration
 * and callback. IsTimeOut is the check to poll; TimeOutMethod then clears the timer and runs the
 * stored callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 一个计时（由 TimeCounter 管理、重用）
/// </summary>
public class TimeData
{
    public delegate void TimeOut(List<object> listParam);

    /// <summary>
    /// The keyed form also receives the timer's iIndex.
    /// </summary>
    public delegate void TimeOutWithKey(int key, List<object> listParam);

    /// <summary>
    /// 在列表里的唯一索引号
    /// </summary>
    public int iIndex;

    /// <summary>
    /// 游戏暂停时是否需要暂停
    /// </summary>
    public bool isNeedPause;

    /// <summary>
    /// Duration in seconds; AddTime extends it without restarting the clock.
    /// </summary>
    private float fNeedTime;
    private float fStartTime;
    /// <summary>
    /// Moment the current pause began; while paused it is the end point for elapsed time.
    /// </summary>
    private float fPauseStartTime;
    /// <summary>
    /// Sum of finished pauses, subtracted from elapsed time.
    /// </summary>
    private float fPausedTime;
    private bool isPause;
    private bool isIgnoreTimeScale;
    /// <summary>
    /// Set by Clear so IsTimeOut stays false until Begin re-arms the timer.
    /// </summary>
    private bool isCleared;
    private string strName;

    private TimeOut delegateEvent;
    private TimeOutWithKey delegateEventWithKey;
    private List<object> listParam;

    public TimeData(float needTime, TimeOut delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale)
    {
        // Constructors only call Set, so a new timer starts counting when it is constructed.
        Set(needTime, delegateEvent, listParam, index, needPause, ignoreTimeScale);
    }

    public TimeData(float needTime, TimeOut delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale, string name)
    {
        Set(needTime, delegateEvent, listParam, index, needPause, ignoreTimeScale, name);
    }

    public TimeData(float needTime, TimeOutWithKey delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale)
    {
        Set(needTime, delegateEvent, listParam, index, needPause, ignoreTimeScale);
    }

    public void Set(float needTime, TimeOut delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale)
    {
        Set(needTime, delegateEvent, listParam, index, needPause, ignoreTimeScale, null);
    }

    public void Set(float needTime, TimeOut delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale, string name)
    {
        // Begin clears first, which nulls both callbacks, so only the delegate assigned afterwards
        // stays set.
        Begin(needTime, listParam, index, needPause, ignoreTimeScale, name);
        this.delegateEvent = delegateEvent;
    }

    public void Set(float needTime, TimeOutWithKey delegateEvent, List<object> listParam, int index, bool needPause, bool ignoreTimeScale)
    {
        Begin(needTime, listParam, index, needPause, ignoreTimeScale, null);
        this.delegateEventWithKey = delegateEvent;
    }

    private void Begin(float needTime, List<object> listParam, int index, bool needPause, bool ignoreTimeScale, string name)
    {
        // Clear also resets isPause, so a reused timer never starts paused.
        Clear();
        iIndex = index;
        isNeedPause = needPause;
        isIgnoreTimeScale = ignoreTimeScale;
        strName = name;
        SetTime(needTime, listParam);
        isCleared = false;
    }

    private float Now
    {
        // With isIgnoreTimeScale the clock is real time, which keeps running when Time.timeScale
        // is 0.
        get { return isIgnoreTimeScale ? Time.realtimeSinceStartup : Time.time; }
    }

    /// <summary>
    /// 已经过的时长（不含暂停）
    /// </summary>
    public float attrTakenTime
    {
        get
        {
            // Example: started at 10, paused from 14 to 16, now 20 gives 20 - 10 - 2 = 8 seconds;
            // while still paused at 15 it gives 14 - 10 = 4.
            float end = isPause ? fPauseStartTime : Now;
            return end - fStartTime - fPausedTime;
        }
    }

    /// <summary>
    /// 延长计时
    /// </summary>
    public void AddTime(float needTime, TimeOut delegateEvent, List<object> listParam)
    {
        // Start time and pauses are kept, so a 5 second timer extended by 2 after 3 seconds fires
        // at 7 seconds in all.
        fNeedTime += needTime;
        // Replaces only the plain callback; an earlier keyed callback stays and would also fire.
        this.delegateEvent = delegateEvent;
        this.listParam = listParam;
    }

    /// <summary>
    /// 延长计时
    /// </summary>
    public void AddTime(float needTime, TimeOutWithKey delegateEvent, List<object> listParam)
    {
        fNeedTime += needTime;
        this.delegateEventWithKey = delegateEvent;
        this.listParam = listParam;
    }

    /// <summary>
    /// 重新开始计时
    /// </summary>
    public void SetTime(float needTime, TimeOut delegateEvent, List<object> listParam)
    {
        // Restarts from now and drops pause history, but keeps isPause, isCleared and any keyed
        // callback as they were.
        SetTime(needTime, listParam);
        this.delegateEvent = delegateEvent;
    }

    private void SetTime(float needTime, List<object> listParam)
    {
        fNeedTime = needTime;
        this.listParam = listParam;
        fStartTime = Now;
        fPausedTime = 0;
        // Starting the pause mark at the start time makes a timer that is already paused read 0
        // elapsed.
        fPauseStartTime = fStartTime;
    }

    public void Clear()
    {
        isCleared = true;
        isPause = false;
        delegateEvent = null;
        delegateEventWithKey = null;
        listParam = null;
    }

    public void TimeOutMethod()
    {
        // Callbacks and parameters are copied before Clear, so a callback can call Set on this
        // same object to re-arm it without its new state being wiped.
        TimeOut timeOut = delegateEvent;
        TimeOutWithKey timeOutWithKey = delegateEventWithKey;
        List<object> param = listParam;
        Clear();
        if (timeOut != null)
        {
            timeOut(param);
        }
        if (timeOutWithKey != null)
        {
            // Keyed callbacks get iIndex, the timer's index in its list.
            timeOutWithKey(iIndex, param);
        }
    }

    public void Pause()
    {
        if (!isPause)
        {
            isPause = true;
            // Repeated Pause calls keep the first pause start.
            fPauseStartTime = Now;
        }
    }

    public void Resume()
    {
        if (isPause)
        {
            isPause = false;
            // Example: paused at 14 and resumed at 16 adds 2 seconds to fPausedTime.
            fPausedTime += Now - fPauseStartTime;
        }
    }

    /// <summary>
    /// 该计时的总时长
    /// </summary>
    public float GetReleaseTime()
    {
        // Returns the full duration, not the time left.
        return fNeedTime;
    }

    public bool IsTimeOut()
    {
        // A paused or cleared timer never reports a timeout, even when its time has passed.
        return !isCleared && !isPause && attrTakenTime >= fNeedTime;
    }
}
