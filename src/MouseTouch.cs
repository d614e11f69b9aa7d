/*
 * Turns the left mouse button into touch-like phases: UpdatePhase, meant to be called once per
 * frame, samples the mouse position and picks a phase.
 */
using UnityEngine;

/// <summary>
/// 用鼠标模拟触摸
/// </summary>
public class MouseTouch
{
    public MouseTouchPhase phase;
    public Vector2 vecNow;

    public void Start()
    {
        phase = MouseTouchPhase.None;
        vecNow = Vector2.zero;
    }

    public void UpdatePhase()
    {
        vecNow = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        // The checks run in priority order Began, Ended, Moved, None; Canceled is never produced
        // here.
        if (Input.GetMouseButtonDown(0))
        {
            phase = MouseTouchPhase.Began;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            phase = MouseTouchPhase.Ended;
        }
        else if (Input.GetMouseButton(0))
        {
            phase = MouseTouchPhase.Moved;
        }
        else
        {
            phase = MouseTouchPhase.None;
        }
    }
}
