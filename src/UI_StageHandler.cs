/*
 * In-stage speed control and pause button. Start sets speed 2 with the normal image shown.
 * changeSpeed cycles 2 to 3 to 1 and back to 2, setting Time.timeScale to match and swapping the
 * normal and fast images and the label. PauseGame stops time, opens the pause panel, and blocks
 * buttons and StageController input. UIPnlPauseGame reads GetCurrentSpeed to restore the same
 * speed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UI_StageHandler : MonoBehaviour
{

    public GameObject pnlPause;
    public GameObject normal;
    public GameObject fast;

    public Text speed;


    /// <summary>
    /// Holds the speed as 1, 2 or 3, matching the timeScale that was set; any other value,
    /// including 0 before Start, makes changeSpeed do nothing.
    /// </summary>
    private int currentspeed;

    public void PauseGame()
    {
        Time.timeScale = 0;
        pnlPause.SetActive(true);
        DeactivateActiveAllButtons(false);
        stageController.SetMouseAction(false);
    }
    StageController stageController;

    public int GetCurrentSpeed()
    {
        return currentspeed;
    }

    /// <summary>
    /// Each case moves to the next state: 1 goes to 2, 2 goes to 3, and 3 goes back to 1. The fast
    /// image is visible only at 3.
    /// </summary>
    public void changeSpeed()
    {
        switch (currentspeed)
        {
            case 1:
                {
                    normal.SetActive(true);
                    fast.SetActive(false);
                    currentspeed = 2;
                    speed.text = "عادی";
                    Time.timeScale = 2f;
                    break;
                }
            case 2:
                {
                    normal.SetActive(false);
                    fast.SetActive(true);
                    currentspeed = 3;
                    speed.text = "سریع";
                    Time.timeScale = 3f;
                    break;
                }
            case 3:
                {
                    normal.SetActive(true);
                    fast.SetActive(false);
                    currentspeed = 1;
                    speed.text = "کند";
                    Time.timeScale = 1f;
                    break;
                }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        pnlPause.SetActive(false);
        normal.SetActive(true);
        fast.SetActive(false);
        speed.text = "عادی";
        currentspeed = 2;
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

    /// <summary>
    /// Looked up in Awake so PauseGame can use it as soon as the scene runs.
    /// </summary>
    private void Awake()
    {
        stageController = Object.FindObjectOfType<StageController>();
    }
}
