/*
 * End-of-stage panel. GameOver shows the losing text and blocks input. If the stage was not
 * already lost, Win shows the winning text, pays the stored reward for this level and difficulty
 * into GOLD_COIN, unlocks the next level, marks this one won and lowers the reward for later wins.
 * SetlvlNextNumber must be called before Win or NextLevel, so the unlock and the next-scene load
 * target a real level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WinGameOver : MonoBehaviour
{
    string txtWin = ".کمک شما به بازگشت امنیت ایران بزرگ چشمگیر بود";
    string txtGameOver = ".متاسفانه باختید";

    public GameObject btnReply;
    public Text txtGoldCoin;

    [SerializeField]
    Text lbllWinGameOver;
    [SerializeField]
    GameObject pnlGameOver;
    [SerializeField]
    GameObject pnlWin;
    /// <summary>
    /// Set by GameOver and checked by Win, so a loss blocks a later win in the same scene; Start
    /// resets it.
    /// </summary>
    bool gameover;
    string lvlNextNumber;
    StageController stageController;
    public void QuitGame()
    {
        Application.Quit();
    }

    public void PauseGame()
    {
        Time.timeScale = 0;
    }

    public void GameOver()
    {
        lbllWinGameOver.text = txtGameOver;
        pnlGameOver.SetActive(true);
        pnlWin.SetActive(false);
        btnReply.SetActive(true);
        gameover = true;
        DeactivateActiveAllButtons(false);
        stageController.SetMouseAction(false);
    }

    public void Replay()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void NextLevel()
    {
        // Nothing happens when no next level has been set.
        if (lvlNextNumber != null && lvlNextNumber.Length > 0)
        {
            SceneManager.LoadScene("Level" + lvlNextNumber);
        }
    }

    public void Win()
    {
        if (!gameover)
        {
            lbllWinGameOver.text = txtWin;
            pnlGameOver.SetActive(false);
            pnlWin.SetActive(true);
            DeactivateActiveAllButtons(false);

            int gold = PlayerPrefs.GetInt("GOLD_COIN");

            string lvlNumber = stageController.GetLvlNumber();
            string rewardKey = "REWARD" + PlayerStats.DifficultyStr + lvlNumber;
            // A missing reward key reads as 0, so the level pays nothing until a reward is stored.
            int reward = PlayerPrefs.GetInt(rewardKey);
            txtGoldCoin.text = "+" + reward.ToString();
            gold += reward;
            PlayerPrefs.SetInt("GOLD_COIN", gold);
            // BaseLevelController reads this 0 as unlocked. If lvlNextNumber is still null,
            // concatenation treats it as empty and the key ends at the difficulty suffix.
            PlayerPrefs.SetInt("LEVEL_LOCK" + PlayerStats.DifficultyStr + lvlNextNumber, 0);

            if (!PlayerPrefs.HasKey("WIN" + PlayerStats.DifficultyStr + lvlNumber))
            {
                PlayerPrefs.SetInt("WIN" + PlayerStats.DifficultyStr + lvlNumber, 1);
            }

            // Each win cuts the stored reward by 5 while it is above 5. A reward of 20 pays 20 and
            // leaves 15; a reward of 8 pays 8 and leaves 3, which then stays.
            if (reward > 5)
            {
                reward -= 5;
                PlayerPrefs.SetInt(rewardKey, reward);
            }

            stageController.SetMouseAction(false);
        }
    }

    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void SetlvlNextNumber(string lvlNextNumber)
    {
        this.lvlNextNumber = lvlNextNumber;
    }

    public void DeactivateActiveAllButtons(bool b)
    {
        // --------------------------------------------------Buttons
        GameObject[] ListOfAllTheUiObjects = GameObject.FindGameObjectsWithTag("BTN");
        foreach (GameObject go in ListOfAllTheUiObjects)
        {
            go.GetComponent<Button>().interactable = b;
        }
    }
    private void Awake()
    {
        stageController = FindObjectOfType<StageController>();
    }
    // Start is called before the first frame update
    void Start()
    {
        gameover = false;
    }
}
