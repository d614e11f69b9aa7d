using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using PathologicalGames;

/// <summary>
/// The host: the boot scene, as a Unity scene would hold it, and the command interpreter
/// (open, send, hit, touch, wait, show, prefs). The tests drive the game through it too.
/// </summary>
public class Host
{
    public const float Frame = 1f / 30f;

    /// <summary>
    /// Boots: an empty scene, the saves of prefsPath, then the boot scene (UI with its pool;
    /// God with its pool, TimeCounter and GodBLL) and two frames, so the first screen has started.
    /// </summary>
    public void Boot(string prefsPath)
    {
        Engine.Reset();
        PlayerPrefs.FilePath = prefsPath;

        new GameObject("UI").AddComponent<SpawnPool>().poolName = "UI";
        GameObject god = new GameObject("God");
        god.AddComponent<SpawnPool>().poolName = "God";
        god.AddComponent<TimeCounter>();
        god.AddComponent<GodBLL>();
        Engine.Step(Frame);
        Engine.Step(Frame);
    }

    /// <summary>
    /// Runs one command line and returns what it prints.
    /// </summary>
    public string Run(string line)
    {
        int hash = line.IndexOf('#');
        string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return string.Empty;
        }
        switch (words[0])
        {
            case "open":
                Open(words[1], words.Length > 2 ? words[2] : null);
                break;
            case "send":
                Send(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
                break;
            case "hit":
                Find(words[1]).SendMessage("OnTriggerEnter", Find(words[2]).GetComponent<Collider>());
                break;
            case "touch":
                Input.SetTouch((TouchPhase)Enum.Parse(typeof(TouchPhase), words[1], true), new Vector2(ParseFloat(words[2]), ParseFloat(words[3])));
                Engine.Step(Frame);
                break;
            case "wait":
                Wait(ParseFloat(words[1]));
                break;
            case "show":
                return Show();
            case "prefs":
                return string.Join(Environment.NewLine, PlayerPrefs.All.Select(pair => pair.Key + " = " + pair.Value)) + Environment.NewLine;
            default:
                throw new ArgumentException("unknown command: " + words[0]);
        }
        return string.Empty;
    }

    public void Wait(float seconds)
    {
        for (int i = Mathf.RoundToInt(seconds / Frame); i > 0; i--)
        {
            Engine.Step(Frame);
        }
    }

    /// <summary>
    /// An active object by its path from a root (God/GameMainRoot/...).
    /// </summary>
    public static GameObject Find(string path)
    {
        GameObject obj = GameObject.Find(path);
        if (obj == null)
        {
            throw new ArgumentException("no active object " + path);
        }
        return obj;
    }

    static void Open(string prefabPath, string parentPath)
    {
        GameObject prefab = Resources.Load(prefabPath) as GameObject;
        if (prefab == null)
        {
            throw new ArgumentException("no prefab " + prefabPath);
        }
        if (parentPath == null)
        {
            PoolManager.Pools["UI"].Spawn(prefab.transform);
            return;
        }
        GameObject obj = (GameObject)UnityEngine.Object.Instantiate(prefab);
        obj.name = prefab.name;
        obj.transform.parent = Find(parentPath).transform;
    }

    /// <summary>
    /// SendMessage, the argument given as text and read as the method's parameter type.
    /// </summary>
    static void Send(GameObject obj, string method, string arg)
    {
        if (arg == null)
        {
            obj.SendMessage(method);
            return;
        }
        Type paramType = obj.GetComponents(typeof(Component))
            .SelectMany(c => c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(m => m.Name == method && m.GetParameters().Length == 1)
            .Select(m => m.GetParameters()[0].ParameterType)
            .FirstOrDefault() ?? typeof(string);
        object value = arg;
        if (paramType == typeof(Vector2))
        {
            string[] xy = arg.Split(',');
            value = new Vector2(ParseFloat(xy[0]), ParseFloat(xy[1]));
        }
        else if (paramType.IsEnum)
        {
            value = Enum.Parse(paramType, arg);
        }
        else if (paramType != typeof(string))
        {
            value = Convert.ChangeType(arg, paramType, CultureInfo.InvariantCulture);
        }
        obj.SendMessage(method, value);
    }

    static float ParseFloat(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The active objects under God and UI, with each label's text and each sprite's name.
    /// </summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (string root in new[] { "God", "UI" })
        {
            ShowObject(sb, Find(root).transform, root);
        }
        return sb.ToString();
    }

    static void ShowObject(StringBuilder sb, Transform trans, string path)
    {
        if (!trans.gameObject.activeSelf)
        {
            return;
        }
        sb.Append(path);
        UILabel label = trans.GetComponent<UILabel>();
        if (label != null)
        {
            sb.Append(" \"").Append(label.text).Append('"');
        }
        UISprite sprite = trans.GetComponent<UISprite>();
        if (sprite != null)
        {
            sb.Append(" [").Append(sprite.spriteName).Append(']');
        }
        sb.AppendLine();
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform child = trans.GetChild(i);
            ShowObject(sb, child, path + "/" + child.name);
        }
    }
}
