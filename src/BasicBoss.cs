using UnityEngine;

/// <summary>
/// Boss
/// </summary>
public class BasicBoss : MonoBehaviour
{
    public static BasicBoss ins;

    /// <summary>
    /// 无法被攻击
    /// </summary>
    public bool bIndestructible;

    void Awake()
    {
        ins = this;
    }
}
