/*
 * Main menu buttons that set the global difficulty in PlayerStats and load a map scene. The hard
 * and second map options act only when the HARD_ACTICE PlayerPrefs value is 1. Start reads that
 * value and shows both lock overlays while it is 0.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class MySceneManager : MonoBehaviour
{
    public GameObject buttonLock;
    [SerializeField]
    GameObject btn_suodi;
    int hard_active;
    public void GoToMap()
    {
        PlayerStats.Difficulty = 0;
        // DifficultyStr is appended to every progress key, so an empty suffix gives normal mode
        // plain keys such as "WIN3".
        PlayerStats.DifficultyStr = "";
        SceneManager.LoadScene("Map");
    }

    public void GoToMapHard()
    {

        if (hard_active == 1)
        {
            PlayerStats.Difficulty = 1;
            PlayerStats.DifficultyStr = "_HARD";
            SceneManager.LoadScene("Map");
        }
    }

    public void GoToSoudi()
    {
        if (hard_active == 1)
        {
            // This map keeps Difficulty 0 but uses its own key suffix, so its progress is stored
            // separately.
            PlayerStats.Difficulty = 0;
            PlayerStats.DifficultyStr = "_SAUDI";
            SceneManager.LoadScene("MapSaudi");
        }
    }

    private void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A missing key reads as 0, so both extra options start locked.
        hard_active = PlayerPrefs.GetInt("HARD_ACTICE");
        if (hard_active == 0)
        {
            buttonLock.SetActive(true);
            btn_suodi.SetActive(true);
        }
        else
        {
            buttonLock.SetActive(false);
            btn_suodi.SetActive(false);
        }
    }
}
