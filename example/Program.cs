using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The start. The engine would load the scenes and run the frames; here this program does that part
/// and plays as a player would: main menu, normal map, level 1 until the stage ends, and back.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // A new player, with progress kept in this program's own file.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "example-playerprefs.txt"));
        PlayerPrefs.DeleteAll();
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Host.Frame();

        Click("Normal");
        PrintMap();

        Console.WriteLine("Touching level 1.");
        Host.Press(Object.FindObjectsOfType<BaseLevelController>().First(l => l.level == "1").transform.position);
        Host.Frame();
        Host.Frame();
        Console.WriteLine("Scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale + " on the intro screen.");

        Click("StartPlay");
        Console.WriteLine("Start: time scale " + Time.timeScale + ".");
        while (Object.FindObjectsOfType<GameObject>().All(g => g.name != "PnlWin" && g.name != "PnlGameOver"))
        {
            Host.Frame(0.05f);
        }
        Console.WriteLine("Stage ended after " + Time.time + " s of game time: " + Object.FindObjectsOfType<Text>().First(t => t.name == "LblWinGameOver").text
            + " Reward " + Object.FindObjectsOfType<Text>().First(t => t.name == "TxtGoldCoin").text + ".");

        Click("MainMenu");
        Click("Normal");
        PrintMap();
    }

    /// <summary>
    /// Clicks a button of the current scene and runs the frame in which a scene it asks for loads,
    /// then the new scene's first frame.
    /// </summary>
    static void Click(string name)
    {
        Console.WriteLine("Click " + name + ".");
        Host.Click(Object.FindObjectsOfType<Button>().First(b => b.name == name));
        Host.Frame();
        Host.Frame();
    }

    static void PrintMap()
    {
        Console.WriteLine("Map: coins " + PlayerPrefs.GetInt("GOLD_COIN") + "; " + string.Join(", ",
            Object.FindObjectsOfType<BaseLevelController>().Select(l => "level " + l.level + (l.isLock ? " locked" : " unlocked"))) + ".");
    }
}
