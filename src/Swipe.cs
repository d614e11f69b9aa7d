/*
 * Plain record of one swipe's start and end positions and times.
 */
using UnityEngine;

/// <summary>
/// 一次滑动
/// </summary>
public class Swipe
{
    public Vector2 start;
    public Vector2 end;
    public float startTime;
    public float endTime;
}
