using UnityEngine;

/// <summary>
/// 角色身体的挂点
/// </summary>
public class BodyManager : MonoBehaviour
{
    public Transform transGuadian_Heart;
}
