using UnityEngine;

/// <summary>
/// The chosen difficulty, set by MySceneManager; DifficultyStr is the suffix of the per-difficulty
/// PlayerPrefs keys ("" for normal).
/// </summary>
public class PlayerStats
{
    public static int Difficulty;
    public static string DifficultyStr = "";
}
