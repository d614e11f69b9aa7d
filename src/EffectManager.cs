/*
 * Spawns effect prefabs by name into the God pool and optionally parents and places them; both
 * overloads pass back null when ConstTools.NewPrefab returns null.
 */
using UnityEngine;
using dradevan.Tools;

/// <summary>
/// 特效管理：特效预设在 Resources/Prefabs/Effect 下，由对象池生成
/// </summary>
public class EffectManager
{
    public static string strPoolName = Enum_PoolName.God.ToString();

    public static Transform LoadEffect(string name, Transform parent)
    {
        Transform trans = ConstTools.NewPrefab(name, Enum_PrefabType.Effect, strPoolName);
        if (trans != null && parent != null)
        {
            // Assigning transform.parent keeps the effect's world position; the second overload
            // then overwrites local position and rotation.
            trans.parent = parent;
        }
        return trans;
    }

    public static Transform LoadEffect(string name, Transform parent, Vector3 localPosition, Quaternion localRotation)
    {
        Transform trans = LoadEffect(name, parent);
        if (trans != null)
        {
            trans.localPosition = localPosition;
            trans.localRotation = localRotation;
        }
        return trans;
    }
}
