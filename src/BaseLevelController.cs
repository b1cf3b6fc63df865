/*
 * Drives one level icon on the map. On Start it reads per-difficulty PlayerPrefs flags for its
 * level: a won level plays the win animation and flips its sprite, a locked level shows the lock
 * image, and an unlocked, unwon level schedules a touch hint. Clicking an unlocked icon loads the
 * scene named "Level" followed by level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BaseLevelController : MonoBehaviour
{
    public string level;
    public GameObject lockImg;
    public bool isLock;
    public Animator animator;
    public GameObject touchAnim;
    public float delayShowtouchAnim;


    private void Start()
    {
        bool win = false;
        // Keys are built from the prefix, then PlayerStats.DifficultyStr, then level. With "_HARD"
        // and level "3" the key reads "WIN_HARD3", so each difficulty keeps its own progress.
        if (PlayerPrefs.HasKey("WIN" + PlayerStats.DifficultyStr + level))
        {
            win = PlayerPrefs.GetInt("WIN" + PlayerStats.DifficultyStr + level) == 1;
        }
        if (win)
        {
            animator.SetBool("win", true);
            GetComponent<SpriteRenderer>().flipX = true;
        }

        // A level with no lock key takes the scene's isLock and saves it; WinGameOver writing 0
        // unlocks it.
        int v = isLock ? 1 : 0;
        if (!PlayerPrefs.HasKey("LEVEL_LOCK" + PlayerStats.DifficultyStr + level))
        {
            PlayerPrefs.SetInt("LEVEL_LOCK" + PlayerStats.DifficultyStr + level, v);
        }
        else
        {
            v = PlayerPrefs.GetInt("LEVEL_LOCK" + PlayerStats.DifficultyStr + level);
        }

        // From here on isLock holds the stored flag, so OnMouseDown uses the saved state rather
        // than the inspector value.
        isLock = v == 1;

        if (isLock)
        {
            lockImg.SetActive(true);
        }
        else
        {
            lockImg.SetActive(false);
            // The touch hint appears only on an unlocked level that has not been won, after
            // delayShowtouchAnim seconds.
            if (!win && touchAnim != null)
            {
                Invoke("ActiveTouchAnim", delayShowtouchAnim);
            }
        }
    }

   

    private void OnMouseDown()
    {
        if (!isLock)
        {
            LoadScene();
        }
    }

    void ActiveTouchAnim()
    {
        touchAnim.SetActive(true);
    }

    void LoadScene()
    {
        SceneManager.LoadScene("Level" + level);
    }


}
