/*
 * Moves the skill object forward along local z at fSpeed units per second. It returns the object
 * to EffectManager's pool fDeleteDelay seconds after each spawn, and OnSpawned zeroes the distance
 * for pooled reuse.
 */
using UnityEngine;
using dradevan.Tools;

/// <summary>
/// 英雄技能物体：向前飞，fDeleteDelay 秒后回收
/// </summary>
public class HeroSkill : MonoBehaviour
{
    public float fDeleteDelay = 5.0f;
    public float fDistanceTotal = 0.0f;
    public float fSpeed = 30.0f;

    protected void OnSpawned()
    {
        fDistanceTotal = 0.0f;
        Invoke("DeleteSelf", fDeleteDelay);
    }

    void Update()
    {
        float fDis = fSpeed * Time.deltaTime;
        transform.localPosition += new Vector3(0, 0, fDis);
        fDistanceTotal += fDis;
    }

    void DeleteSelf()
    {
        ObjectManager.Destroy(EffectManager.strPoolName, transform);
    }
}
