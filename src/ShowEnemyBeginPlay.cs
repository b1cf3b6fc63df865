/*
 * Pre-level panel that freezes the game and greys out icons for enemy kinds missing from the
 * stage. Awake sets timeScale to 0. Start disables every BTN-tagged button and StageController
 * mouse input, concatenates each wave's flow string, and dims any icon whose letter code is
 * absent. StartPlay sets speed 2, re-enables buttons and input, and hides the panel.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class ShowEnemyBeginPlay : MonoBehaviour
{
    public Image aircraft;
    public Image helicopter;
    public Image soldier;
    public Image tank;
    public Image bigTank;
    [SerializeField]
    Image whugTank;
    [SerializeField]
    Image fighter;
    [SerializeField]
    Image W_Tank;

    string flowEnemy = "";
    StageController stageController;

    private void Awake()
    {
        Time.timeScale = 0;
    }
    // Start is called before the first frame update
    void Start()
    {
        DeactivateActiveAllButtons(false);
        stageController = FindObjectOfType<StageController>();
        stageController.SetMouseAction(false);
        flowEnemy = "";
        // Joining all flows lets a single Contains call per icon test every wave at once.
        for (int i = 0; i < stageController.postfixlvlFlow.Length; i++)
        {
            flowEnemy += stageController.GetFlowEnemy(i);
        }

        setAlpha(soldier, "s");
        setAlpha(helicopter, "h");
        setAlpha(tank, "t");
        setAlphaBigTank(bigTank);
        setAlpha(aircraft, "a");
        setAlpha(whugTank, "w");
        setAlpha(fighter, "f");
        // Codes are case-sensitive, so "w" and "W" select different icons.
        setAlpha(W_Tank, "W");
    }

    void setAlpha(Image img, string enemy)
    {
        if (!flowEnemy.Contains(enemy))
        {
            Color color = img.color;
            // Absent enemies get alpha 0.2; present ones keep their existing alpha.
            color.a = 0.2f;
            img.color = color;
        }
    }

    void setAlphaBigTank(Image img)
    {
        // The big tank icon stays fully visible if either "T" or "H" appears.
        if (!flowEnemy.Contains("T") && !flowEnemy.Contains("H"))
        {
            Color color = img.color;
            color.a = 0.2f;
            img.color = color;
        }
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
    public void StartPlay()
    {
        // Play resumes at 2, the speed UI_StageHandler starts at and labels as normal.
        Time.timeScale = 2f;
        DeactivateActiveAllButtons(true);
        this.gameObject.SetActive(false);
        stageController.SetMouseAction(true);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
