using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a build of the example as the program does, with a fresh PlayerPrefs file, and runs host
/// commands on it, returning what they printed.
/// </summary>
static class Game
{
    public static void Start(string build, params (string key, object value)[] prefs)
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
        AdManager.reviveVideoWatched = false;
        Host.Start(Scenes.Build(build));
        foreach (var (key, value) in prefs)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, (string)value);
        }
    }

    public static string Run(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var command in commands) Host.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// From the menu, not on a first run: picks level n and dismisses its mission box.
    /// </summary>
    public static Levels PlayLevel(int level, params (string key, object value)[] prefs)
    {
        Start("parking", prefs);
        PlayerPrefs.SetInt("FirstTime", 1);
        Run("wait 0.1", "click MainMenu BtnLevel " + level, "wait 0.2", "click Levels onDone");
        return UnityEngine.Object.FindObjectOfType<Levels>();
    }
}
