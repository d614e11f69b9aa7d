/*
 * Awake publishes the latest instance as ins. Start and SetGameTime stamp ConstValue.dateTimeGame
 * with the current time and set ConstValue.AddDays to zero.
 */
using UnityEngine;
using System;
using dradevan.Tools;

/// <summary>
/// 记录游戏开始的时间
/// </summary>
public class Times_CS : MonoBehaviour
{
    public static Times_CS ins;

    void Awake()
    {
        ins = this;
    }

    void Start()
    {
        SetGameTime();
    }

    public void SetGameTime()
    {
        ConstValue.dateTimeGame = DateTime.Now;
        ConstValue.AddDays = 0;
    }
}
