// Stand-in for UnityEngine.Resources (Unity 4 engine), for running the game's scripts outside Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Loads assets by path from the Resources folder beside the program:
    /// "path.prefab" gives a prefab GameObject, another "path.*" file a TextAsset, nothing null.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        /// <summary>Stand-in only: the folder that plays Unity's Assets/Resources.</summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out Object cached) && cached)
            {
                return cached;
            }
            Object loaded = Read(path);
            if (loaded != null)
            {
                cache[path] = loaded;
            }
            return loaded;
        }

        /// <summary>Drops the asset from the cache; the next Load reads it again.</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (string key in cache.Where(pair => ReferenceEquals(pair.Value, assetToUnload)).Select(pair => pair.Key).ToList())
            {
                cache.Remove(key);
            }
        }

        internal static void ClearCache()
        {
            cache.Clear();
        }

        private static Object Read(string path)
        {
            string full = Path.Combine(Root, path);
            string prefabFile = full + ".prefab";
            if (File.Exists(prefabFile))
            {
                return PrefabReader.Read(prefabFile);
            }
            string folder = Path.GetDirectoryName(full);
            string fileName = Path.GetFileName(full);
            if (!Directory.Exists(folder) || fileName.Length == 0)
            {
                return null;
            }
            string file = Directory.GetFiles(folder)
                .Where(f => Path.GetFileNameWithoutExtension(f) == fileName && Path.GetExtension(f).Length > 0)
                .OrderBy(f => f, StringComparer.Ordinal)
                .FirstOrDefault();
            if (file == null)
            {
                return null;
            }
            return new TextAsset(fileName, File.ReadAllText(file, Encoding.UTF8));
        }
    }
}
