/*
 * Keeps a static registry of countdown timers that a MonoBehaviour polls every 0.1 s through
 * InvokeRepeating. Static Add/Set methods create a TimeData, reusing a recycled one when
 * available, and give it the next integer key, starting at 1000. Every later query, pause, resume
 * or clear goes by that key. Clears do not remove timers immediately; they queue them in a delete
 * list, and the next Run moves those timers back to the reuse pool. Run fires timers that have run
 * out, removing each one from the live list before calling its callback. All lists are static, so
 * every TimeCounter component shares them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 时间计数器
/// </summary>
public class TimeCounter : MonoBehaviour {

    /// <summary>
    /// 时间数据，总列
    /// </summary>
    private static List<TimeData> listData = new List<TimeData>();

    /// <summary>
    /// 在列表里的唯一索引号
    /// </summary>
    private static int iIndex = 1000;

    /// <summary>
    /// 可重用的数据缓存
    /// </summary>
    private static List<TimeData> listDataBuffer = new List<TimeData>();

    /// <summary>
    /// 计时结束，需要删除的数据缓存
    /// </summary>
    private static List<TimeData> listDeleBuffer = new List<TimeData>();

    /// <summary>
    /// 初始化
    /// </summary>
    void Start() {
        // Timeouts are only checked on these 0.1 s ticks, so a callback can fire up to one tick
        // after its time ends.
        InvokeRepeating("Run", 0.0f, 0.1f);
    }

    /// <summary>
    /// 清除
    /// </summary>
    public static void Clear() {
        ClearAll();
    }

    /// <summary>
    /// 是否存在
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static bool ContainsKey(int key) {
        // Each lookup by key is a linear scan of the live list.
        TimeData data = listData.FirstOrDefault(n => n.iIndex == key);
        return data != null;
    }

    /// <summary>
    /// 清除某个计时
    /// </summary>
    /// <param name="key"></param>
    public static void ClearTimeData(int key) {
        TimeData data = listData.FirstOrDefault(n => n.iIndex == key);
        if (data != null) {
            // The timer stays in the live list until the next Run moves it to the reuse pool, so
            // ContainsKey keeps returning true until then.
            data.Clear();
            AddNodeToDeleList(data);
        }
    }

    /// <summary>
    /// 清除某个计时,并执行该计时的回调
    /// </summary>
    /// <param name="key"></param>
    public static void ClearTimeDataAndCallback(int key) {
        TimeData data = listData.FirstOrDefault(n => n.iIndex == key);
        if (data != null) {
            // The callback runs synchronously here, before the timer is queued for deletion.
            data.TimeOutMethod();
            data.Clear();
            AddNodeToDeleList(data);
        }
    }

    /// <summary>
    /// 清除所有计时
    /// </summary>
    private static void ClearAll() {
        for (int i = 0; i < listData.Count; i++) {
            listData[i].Clear();
            AddNodeToDeleList(listData[i]);
        }
        // The live list is emptied immediately, so the queued nodes are no longer in it. Run only
        // moves a node to the reuse pool when listData.Remove succeeds, so these nodes are not
        // reused.
        listData.Clear();
    }

    /// <summary>
    /// 暂定某个计时
    /// </summary>
    /// <param name="key"></param>
    public static void PauseTimeData(int key) {
        TimeData data = listData.FirstOrDefault(n => n.iIndex == key);
        if (data != null) {
            data.Pause();
        }
    }

    /// <summary>
    /// 恢复某个计时
    /// </summary>
    /// <param name="key"></param>
    public static void ResumeTimeData(int key) {
        TimeData data = listData.FirstOrDefault(n => n.iIndex == key);
        if (data != null) {
            data.Resume();
        }
    }

    /// <summary>
    /// 暂停所有计时
    /// </summary>
    public static void PauseAllCounter() {
        for (int i = 0; i < listData.Count; i++) {
            listData[i].Pause();
        }
    }

    /// <summary>
    /// 恢复所有计时
    /// </summary>
    public static void ResumeAllCounter() {
        for (int i = 0; i < listData.Count; i++) {
            listData[i].Resume();
        }
    }

    /// <summary>
    /// 暂停部分计时
    /// </summary>
    public static void PauseSomeCounter() {
        for (int i = 0; i < listData.Count; i++) {
            // Only timers created with needPause set are affected; the overloads with defaults set
            // it to true.
            if (listData[i].isNeedPause) {
                listData[i].Pause();
            }
        }
    }

    /// <summary>
    /// 恢复部分计时
    /// </summary>
    public static void ResumeSomeCounter() {
        for (int i = 0; i < listData.Count; i++) {
            if (listData[i].isNeedPause) {
                listData[i].Resume();
            }
        }
    }

    /// <summary>
    /// 获得该计时的总时长
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static float GetReleaseTime(int key) {
        TimeData data = listData.FirstOrDefault(n => n.iIndex == key);
        if (data != null) {
            return data.GetReleaseTime();
        }
        // An unknown key returns 0, the same value a real timer could report.
        return 0f;
    }

    /// <summary>
    /// 获得该计时已经过的时长
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static float GetTakenTime(int key) {
        TimeData data = listData.FirstOrDefault(n => n.iIndex == key);
        if (data != null) {
            return data.attrTakenTime;
        }
        return 0f;
    }

    /// <summary>
    /// 添加一个计时
    /// </summary>
    /// <param name="key"></param>
    /// <param name="needTime"></param>
    /// <param name="delegateEvent"></param>
    /// <param name="listParam"></param>
    /// <param name="needPause"></param>
    /// <returns></returns>
    public static int AddTimeData(int key, float needTime, TimeData.TimeOutWithKey delegateEvent, List<object> listParam, bool needPause) {
        // Durations below 0.00001 schedule nothing and return the key unchanged.
        if (needTime < 0.00001f) {
            return key;
        }
        TimeData data = listData.FirstOrDefault(n => n.iIndex == key);
        if (data != null) {
            data.AddTime(needTime, delegateEvent, listParam);
            return key;
        } else {
            // No live timer has this key, so a new one is created and its new key is returned.
            // Callers must store the returned value, since it differs from the key they passed.
            return AddTimeData(needTime, delegateEvent, listParam, needPause);
        }
    }

    /// <summary>
    /// 添加一个计时
    /// </summary>
    /// <param name="key"></param>
    /// <param name="needTime"></param>
    /// <param name="delegateEvent"></param>
    /// <param name="listParam"></param>
    /// <param name="needPause"></param>
    /// <returns></returns>
    public static int AddTimeData(int key, float needTime, TimeData.TimeOut delegateEvent, List<object> listParam = null, bool needPause = true) {
        if (needTime < 0.00001f) {
            return key;
        }
        TimeData data = listData.FirstOrDefault(n => n.iIndex == key);
        if (data != null) {
            data.AddTime(needTime, delegateEvent, listParam);
            return key;
        } else {
            return AddTimeData(needTime, delegateEvent, listParam, needPause);
        }
    }

    /// <summary>
    /// 添加一个计时
    /// </summary>
    /// <param name="key"></param>
    /// <param name="needTime"></param>
    /// <param name="delegateEvent"></param>
    /// <param name="listParam"></param>
    /// <param name="needPause"></param>
    /// <returns></returns>
    public static int SetTimeData(int key, float needTime, TimeData.TimeOut delegateEvent, List<object> listParam = null, bool needPause = true) {
        // Same as AddTimeData with a key, except that an existing timer is passed to SetTime
        // instead of AddTime.
        if (needTime < 0.00001f) {
            return key;
        }
        TimeData data = listData.FirstOrDefault(n => n.iIndex == key);
        if (data != null) {
            data.SetTime(needTime, delegateEvent, listParam);
            return key;
        } else {
            return AddTimeData(needTime, delegateEvent, listParam, needPause);
        }
    }

    /// <summary>
    /// 添加一个计时
    /// </summary>
    /// <param name="needTime"></param>
    /// <param name="delegateEvent"></param>
    /// <param name="listParam"></param>
    /// <param name="needPause"></param>
    /// <returns></returns>
    public static int AddTimeData(float needTime, TimeData.TimeOutWithKey delegateEvent, List<object> listParam, bool needPause) {
        if (needTime < 0.00001f) {
            // -1 signals that nothing was scheduled; real keys are never negative.
            return -1;
        }

        TimeData data = GetTimeData(needTime, delegateEvent, listParam, needPause, false);
        return data.iIndex;
    }

    /// <summary>
    /// 添加一个计时
    /// </summary>
    /// <param name="needTime"></param>
    /// <param name="delegateEvent"></param>
    /// <param name="listParam"></param>
    /// <param name="needPause"></param>
    /// <returns></returns>
    public static int AddTimeData(float needTime, TimeData.TimeOut delegateEvent, List<object> listParam = null, bool needPause = true) {
        if (needTime < 0.00001f) {
            return -1;
        }

        TimeData data = GetTimeData(needTime, delegateEvent, listParam, needPause, false);
        return data.iIndex;
    }

    /// <summary>
    /// 添加一个计时
    /// </summary>
    /// <param name="needTime"></param>
    /// <param name="delegateEvent"></param>
    /// <param name="listParam"></param>
    /// <param name="needPause"></param>
    /// <returns></returns>
    public static int AddTimeData(float needTime, TimeData.TimeOut delegateEvent, List<object> listParam, bool needPause,string name) {
        if (needTime < 0.00001f) {
            return -1;
        }

        TimeData data = GetTimeData(needTime, delegateEvent, listParam, needPause, false,name);
        return data.iIndex;
    }

    /// <summary>
    /// 获得一个TimeData
    /// </summary>
    /// <param name="needTime"></param>
    /// <param name="delegateEvent"></param>
    /// <param name="listParam"></param>
    /// <param name="needPause"></param>
    /// <param name="ignoreTimeScale"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    private static TimeData GetTimeData(float needTime, TimeData.TimeOut delegateEvent, List<object> listParam, bool needPause,
        bool ignoreTimeScale,string name) {
        TimeData data = null;
        if (listDataBuffer.Count > 0) {
            // Takes the last pooled node so that RemoveAt does not shift the other elements.
            int buffIndex = listDataBuffer.Count - 1;
            data = listDataBuffer[buffIndex];
            data.Set(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale ,name);
            listDataBuffer.RemoveAt(buffIndex);
        } else {
            data = new TimeData(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale,name);
        }
        // The node was given the current iIndex, and the counter is advanced afterwards, so the
        // first timer gets key 1000 and the next gets 1001.
        iIndex = GetNextIndex();
        listData.Add(data);
        return data;
    }

    /// <summary>
    /// 添加一个计时
    /// </summary>
    /// <param name="needTime"></param>
    /// <param name="delegateEvent"></param>
    /// <param name="listParam"></param>
    /// <param name="needPause"></param>
    /// <returns></returns>
    public static int AddTimeData(float needTime, TimeData.TimeOut delegateEvent, List<object> listParam, bool needPause, bool ignoreTimeScale) {
        if (needTime < 0.00001f) {
            return -1;
        }

        TimeData data = GetTimeData(needTime, delegateEvent, listParam, needPause, ignoreTimeScale);
        return data.iIndex;
    }

    /// <summary>
    /// 获得一个TimeData
    /// </summary>
    /// <param name="needTime"></param>
    /// <param name="delegateEvent"></param>
    /// <param name="listParam"></param>
    /// <param name="needPause"></param>
    /// <param name="ignoreTimeScale"></param>
    /// <returns></returns>
    private static TimeData GetTimeData(float needTime, TimeData.TimeOutWithKey delegateEvent, List<object> listParam, bool needPause,
        bool ignoreTimeScale) {
        TimeData data = null;
        if (listDataBuffer.Count > 0) {
            int buffIndex = listDataBuffer.Count - 1;
            data = listDataBuffer[buffIndex];
            data.Set(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale);
            listDataBuffer.RemoveAt(buffIndex);
        } else {
            data = new TimeData(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale);
        }
        iIndex = GetNextIndex();
        listData.Add(data);
        return data;
    }

    /// <summary>
    /// 获得一个TimeData
    /// </summary>
    /// <param name="needTime"></param>
    /// <param name="delegateEvent"></param>
    /// <param name="listParam"></param>
    /// <param name="needPause"></param>
    /// <param name="ignoreTimeScale"></param>
    /// <returns></returns>
    private static TimeData GetTimeData(float needTime, TimeData.TimeOut delegateEvent, List<object> listParam, bool needPause,
        bool ignoreTimeScale) {
        TimeData data = null;
        if (listDataBuffer.Count > 0) {
            int buffIndex = listDataBuffer.Count - 1;
            data = listDataBuffer[buffIndex];
            data.Set(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale);
            listDataBuffer.RemoveAt(buffIndex);
        } else {
            data = new TimeData(needTime, delegateEvent, listParam, iIndex, needPause, ignoreTimeScale);
        }
        iIndex = GetNextIndex();
        listData.Add(data);
        return data;
    }

    /// <summary>
    /// 获得下一个索引
    /// </summary>
    /// <returns></returns>
    private static int GetNextIndex() {
        // The counter never reaches int.MaxValue; the step that would reach it wraps the counter
        // to 0.
        iIndex = (iIndex + 1) < int.MaxValue ? iIndex + 1 : 0;
        return iIndex;
    }

    /// <summary>
    /// 添加到要删除的列表
    /// </summary>
    /// <param name="node"></param>
    private static void AddNodeToDeleList(TimeData node) {
        listDeleBuffer.Add(node);
    }

    /// <summary>
    /// 运行
    /// </summary>
    private void Run() {
        // With no live timers, Run returns before the delete list is drained, so queued nodes wait
        // until a timer exists again.
        if (listData.Count == 0)
            return;

        TimeData data = null;
        int i = 0;
        i = listDeleBuffer.Count - 1;
        // Pending deletions are applied before checking timeouts, so a timer cleared since the
        // last tick cannot fire.
        for (; i >= 0; i--) {
            data = listDeleBuffer[i];
            if (listData.Remove(data)) {
                listDataBuffer.Add(data);
            }
        }
        listDeleBuffer.Clear();

        // Iterating backwards lets RemoveAt run without skipping elements.
        i = listData.Count - 1;
        for (; i >= 0; i--) {
            if (i >= listData.Count)
                continue;   //回调里可能清除了计时
            data = listData[i];
            if (data.IsTimeOut()) {
                listData.RemoveAt(i);   //先移出列表,回调里用同一个key重新计时,会得到新的计时
                // A throwing callback is only logged, so the other expired timers still fire on
                // this tick.
                try {
                    data.TimeOutMethod();
                } catch (Exception e) {
                    dradevan.Tools.Debug.LogError(e.ToString());
                }
                // The node is pooled after its callback returns, so a later Add can reuse it under
                // a new key.
                listDataBuffer.Add(data);
            }
        }
    }
}
