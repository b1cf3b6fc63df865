using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game: no objects, no saved progress, normal difficulty, time 0 at scale 1,
/// and the example's scenes registered.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "playerprefs.txt"));
        Host.Reset();
        PlayerPrefs.DeleteAll();
        PlayerStats.Difficulty = 0;
        PlayerStats.DifficultyStr = "";
        Scenes.Register();
    }

    /// <summary>
    /// Loads the scene (a registered name, or a builder of its own) and runs its first frame.
    /// </summary>
    protected static void Play(string scene, Action build = null)
    {
        if (build != null)
        {
            Host.AddScene(scene, build);
        }
        SceneManager.LoadScene(scene);
        Host.Frame(0);
        Host.Frame(0);
    }

    /// <summary>
    /// Runs frames of 0.1 s (unscaled) for the given time.
    /// </summary>
    protected static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++)
        {
            Host.Frame(0.1f);
        }
    }

    protected static T Find<T>(string name = null) where T : Component
    {
        return Object.FindObjectsOfType<T>().First(c => name == null || c.name == name);
    }

    protected static bool Shown(string name)
    {
        return Object.FindObjectsOfType<GameObject>().Any(g => g.name == name);
    }

    protected static void Click(string name)
    {
        Host.Click(Find<Button>(name));
    }
}
