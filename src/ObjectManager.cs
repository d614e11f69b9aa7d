/*
 * Wraps PathologicalGames pools: LoadPrefab spawns a Resources/Prefabs prefab into a named pool
 * and parents it, and Destroy returns objects to their pool now or after a delay, or destroys them
 * outright.
 */
using UnityEngine;
using PathologicalGames;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 对象池的封装
/// </summary>
public class ObjectManager
{
    /// <summary>
    /// 从对象池生成 Resources/Prefabs 下的预设，挂在 parent 下
    /// </summary>
    public static Transform LoadPrefab(string poolName, string prefabName, Transform parent)
    {
        // A missing prefab logs an error and returns null instead of throwing.
        GameObject prefab = Resources.Load("Prefabs/" + prefabName) as GameObject;
        if (prefab == null)
        {
            Debug.LogError("预设不存在: " + prefabName);
            return null;
        }
        // PoolManager.Pools is indexed by name, so the pool must already exist, such as the God
        // and UI pools made at boot.
        Transform trans = PoolManager.Pools[poolName].Spawn(prefab.transform);
        if (parent != null)
        {
            trans.parent = parent;
        }
        return trans;
    }

    /// <summary>
    /// 回收到对象池，delay 秒后
    /// </summary>
    public static void Destroy(string poolName, Transform trans, Transform parent = null, float delay = 0)
    {
        Destroy(poolName, trans, delay, false);
    }

    /// <summary>
    /// 回收到对象池；immediately 为真时立即移出场景
    /// </summary>
    public static void Destroy(string poolName, Transform trans, float delay, bool immediately)
    {
        // Unity's bool conversion is false both for null and for an object already destroyed, so
        // both return early.
        if (!trans)
        {
            return;
        }
        if (delay > 0)
        {
            // The delayed call passes delay 0, so after the wait it takes the immediate or pool
            // branch, and the destroyed check runs again then.
            TimeCounter.AddTimeData(delay, list => Destroy(poolName, trans, 0, immediately), null, false);
        }
        else if (immediately)
        {
            Object.DestroyImmediate(trans.gameObject);
        }
        else
        {
            PoolManager.Pools[poolName].Despawn(trans);
        }
    }
}
