/*
 * Pause panel buttons. MainMenu leaves for the main menu at normal time, and Replygame restarts
 * the current scene at speed 2. ResumeGame restores the speed last chosen in the UI_StageHandler
 * on settings, re-enables the BTN buttons and StageController input, and hides the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIPnlPauseGame : MonoBehaviour
{
    public GameObject settings;

    StageController stageController;

    public void MainMenu()
    {
        // Time.timeScale persists across scene loads, so it is reset before leaving the paused
        // stage.
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }
    public void Replygame()
    {
        Time.timeScale = 2;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void ResumeGame()
    {
        Time.timeScale = settings.GetComponent<UI_StageHandler>().GetCurrentSpeed();
        DeactivateActiveAllButtons(true);
        this.gameObject.SetActive(false);
        stageController.SetMouseAction(true);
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

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void Awake()
    {
        // Found in Awake, so it is ready when ResumeGame is called.
        stageController = FindObjectOfType<StageController>();
    }
}
