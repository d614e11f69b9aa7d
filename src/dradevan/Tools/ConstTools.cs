/*
 * Small helpers for logging, random numbers and creating prefabs loaded from Resources under
 * Prefabs/<type>/<name>. NewPrefab spawns the loaded prefab through a PathologicalGames pool,
 * while LoadNewPrefab instantiates a plain copy under a parent. Both methods log and return null
 * when the prefab is missing.
 */
using UnityEngine;
using PathologicalGames;

namespace dradevan.Tools
{
    /// <summary>
    /// 常用工具
    /// </summary>
    public static class ConstTools
    {
        public static void LogError(string message)
        {
            // Inside namespace dradevan.Tools, the name Debug resolves to dradevan.Tools.Debug,
            // not Unity's, so this writes "[Error] " and the message to standard error.
            Debug.LogError(message);
        }

        /// <summary>
        /// [min, max] 之间的随机整数
        /// </summary>
        public static int RandomInRange(int min, int max)
        {
            // Unity's int Random.Range excludes its upper bound, hence the +1: (1, 3) calls
            // Range(1, 4) and yields 1, 2 or 3. A max of int.MaxValue wraps to int.MinValue.
            return Random.Range(min, max + 1);
        }

        /// <summary>
        /// 预设在 Resources 下的路径
        /// </summary>
        public static string GetPrefabPath(string name, Enum_PrefabType type)
        {
            // The enum's name forms the folder: ("PopupLabel", UI) gives "Prefabs/UI/PopupLabel".
            return "Prefabs/" + type + "/" + name;
        }

        /// <summary>
        /// 从对象池生成预设
        /// </summary>
        public static Transform NewPrefab(string name, Enum_PrefabType type, string poolName)
        {
            GameObject prefab = Resources.Load(GetPrefabPath(name, type)) as GameObject;
            if (prefab == null)
            {
                Debug.LogError("预设不存在: " + GetPrefabPath(name, type));
                return null;
            }
            return PoolManager.Pools[poolName].Spawn(prefab.transform);
        }

        /// <summary>
        /// 生成预设，挂在 parent 下
        /// </summary>
        public static Transform LoadNewPrefab(string name, Enum_PrefabType type, Transform parent)
        {
            GameObject prefab = Resources.Load(GetPrefabPath(name, type)) as GameObject;
            if (prefab == null)
            {
                Debug.LogError("预设不存在: " + GetPrefabPath(name, type));
                return null;
            }
            GameObject obj = Object.Instantiate(prefab) as GameObject;
            // Giving the copy the prefab's name drops the "(Clone)" suffix that Unity adds.
            obj.name = prefab.name;
            // Setting parent this way keeps the world position, so callers set localPosition and
            // localScale afterwards, as MissonView does.
            obj.transform.parent = parent;
            return obj.transform;
        }

        /// <summary>
        /// 生成 UI 特效，挂在 parent 下
        /// </summary>
        public static void NewPrefab_Effect(string name, Transform parent)
        {
            LoadNewPrefab(name, Enum_PrefabType.Effect, parent);
        }
    }
}
