/*
 * Writes localPosition, so the position is relative to the parent.
 */
using UnityEngine;

/// <summary>
/// 移动（立即到位）
/// </summary>
public class iTween_Move
{
    public static void Method_Move(Vector3 position, GameObject obj)
    {
        obj.transform.localPosition = position;
    }
}
