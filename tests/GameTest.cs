using System;
using System.IO;
using System.Reflection;
using Billing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as a fresh process would: the game's statics as at start,
/// its own PlayerPrefs file, the billing channel unpaid, the boot scene booted.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly Host host = new Host();
    /// <summary>
    /// GetTempFileName creates an empty file. It is deleted so the first boot finds no prefs file,
    /// as on a first install.
    /// </summary>
    protected readonly string prefsPath = Path.GetTempFileName();

    protected GameTest()
    {
        File.Delete(prefsPath);
        ResetGameStatics();
        PayChannel.AnswerPaid = false;
        host.Boot(prefsPath);
    }

    /// <summary>
    /// A restart: the same saves, a new boot.
    /// </summary>
    protected void Restart()
    {
        ResetGameStatics();
        host.Boot(prefsPath);
    }

    /// <summary>
    /// A restart of a player who chose a role before: the main menu opens.
    /// </summary>
    protected void RestartAtMainMenu()
    {
        // Saved to the file before the boot, which reads the prefs from there.
        UnityEngine.PlayerPrefs.SetInt("KeySelectRoleFirst", 0);
        UnityEngine.PlayerPrefs.Save();
        Restart();
    }

    protected string Run(params string[] lines)
    {
        string output = string.Empty;
        foreach (string line in lines)
        {
            output += host.Run(line);
        }
        return output;
    }

    /// <summary>
    /// Sets every static field that is neither const nor readonly to null (default for value
    /// types). It then runs each static constructor directly, because the runtime runs it only once
    /// per process, and this brings back the field initializers. Open generic types have no static
    /// storage to set.
    /// </summary>
    static unsafe void ResetGameStatics()
    {
        foreach (Type type in typeof(GodBLL).Assembly.GetTypes())
        {
            if (type.IsGenericTypeDefinition)
            {
                continue;
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                {
                    field.SetValue(null, null);
                }
            }
            if (type.TypeInitializer != null)
            {
                ((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
            }
        }
    }

    public void Dispose()
    {
        File.Delete(prefsPath);
    }
}
