using UnityEngine;

/// <summary>
/// 幻境中的敌人
/// </summary>
public class HJ_Enemy_Eye : MonoBehaviour
{
    /// <summary>
    /// 三条道是否被占
    /// </summary>
    public static bool[] arrRoadOccupied = new bool[3];
}
