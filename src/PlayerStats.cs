using UnityEngine;

/// <summary>
/// The chosen difficulty, set by MySceneManager; DificultyStr is the suffix of the per-difficulty
/// PlayerPrefs keys ("" for normal).
/// </summary>
public class PlayerStats
{
    public static int Dificulty;
    public static string DificultyStr = "";
}
