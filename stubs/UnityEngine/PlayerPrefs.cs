// Stand-in for UnityEngine.PlayerPrefs (Unity 4 engine), for running the game's scripts outside Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Saved settings, kept in a plain text file (one "key TAB type TAB value" a line, type i/f/s),
    /// read on first use and written only by Save, so saves survive a restart as on a phone.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;
        private static string filePath = "PlayerPrefs.txt";

        /// <summary>Stand-in only: the file that holds the prefs (default PlayerPrefs.txt in the working folder). Setting it drops the cache.</summary>
        public static string FilePath
        {
            get { return filePath; }
            set
            {
                filePath = value;
                values = null;
            }
        }

        /// <summary>Stand-in only: every key and its value as text, sorted by key.</summary>
        public static IEnumerable<KeyValuePair<string, string>> All
        {
            get
            {
                return Values
                    .OrderBy(pair => pair.Key, StringComparer.Ordinal)
                    .Select(pair => new KeyValuePair<string, string>(pair.Key, ToText(pair.Value)))
                    .ToList();
            }
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value ?? "";
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out object value) && value is string s ? s : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        /// <summary>Writes every key to the file.</summary>
        public static void Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values.OrderBy(pair => pair.Key, StringComparer.Ordinal))
            {
                char type = pair.Value is int ? 'i' : pair.Value is float ? 'f' : 's';
                text.Append(Escape(pair.Key)).Append('\t').Append(type).Append('\t').Append(Escape(ToText(pair.Value))).Append('\n');
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
            Directory.CreateDirectory(folder);
            // The prefs are kept in one text file, while Unity keeps them in a store of the
            // platform, such as the registry on Windows or the shared preferences on Android.
            File.WriteAllText(filePath, text.ToString(), new UTF8Encoding(false));
        }

        /// <summary>Drops what was read, so the file is read again at the next use (Engine.Reset).</summary>
        internal static void ClearCache()
        {
            values = null;
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = Read();
                }
                return values;
            }
        }

        private static Dictionary<string, object> Read()
        {
            Dictionary<string, object> read = new Dictionary<string, object>();
            if (!File.Exists(filePath))
            {
                return read;
            }
            foreach (string line in File.ReadAllLines(filePath, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3)
                {
                    continue;
                }
                string key = Unescape(parts[0]);
                string value = Unescape(parts[2]);
                switch (parts[1])
                {
                    case "i":
                        read[key] = int.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    case "f":
                        read[key] = float.Parse(value, CultureInfo.InvariantCulture);
                        break;
                    default:
                        read[key] = value;
                        break;
                }
            }
            return read;
        }

        private static string ToText(object value)
        {
            if (value is float f)
            {
                return f.ToString("R", CultureInfo.InvariantCulture);
            }
            if (value is int i)
            {
                return i.ToString(CultureInfo.InvariantCulture);
            }
            return (string)value;
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        private static string Unescape(string text)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    i++;
                    char next = text[i];
                    result.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }
    }
}
