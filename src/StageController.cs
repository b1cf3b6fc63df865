using UnityEngine;

/// <summary>
/// One per stage, its data set in the scene: the enemy schedules, the budget and the reward. It
/// counts the enemies and calls WinGameOver.Win once every expected enemy is dead.
/// </summary>
public class StageController : MonoBehaviour
{
    public string lvlNumber;
    public string lvlNextNumber;
    public int reward;
    public int budget;
    /// <summary>
    /// One schedule a spawner, picked by the spawner's myNumber.
    /// </summary>
    public string[] postfixlvlFlow;
    /// <summary>
    /// The enemy letters of EnemyTankSpawner's switch; 'n' spawns nothing, so it is left out.
    /// </summary>
    public string enemyAbrivation = "thTasHwWf";
    private int numberOfEnemy;
    private int numberOfSpawned;
    private int numberOfDead;
    private bool mouseAction = true;
    private bool win;
    private WinGameOver winGameOver;

    void Start()
    {
        winGameOver = FindObjectOfType<WinGameOver>();
        winGameOver.SetlvlNextNumber(lvlNextNumber);
        // The reward is saved once; WinGameOver lowers the saved value after each win.
        if (!PlayerPrefs.HasKey("REWARD" + PlayerStats.DifficultyStr + lvlNumber))
        {
            PlayerPrefs.SetInt("REWARD" + PlayerStats.DifficultyStr + lvlNumber, reward);
        }
    }

    public string GetFlowEnemy(int i)
    {
        return postfixlvlFlow[i];
    }

    public void setNumberOfEnemy(int n)
    {
        numberOfEnemy += n;
    }

    public void AddNumberEnemy(int n)
    {
        numberOfEnemy += n;
    }

    public void SpawnedOneEnemy()
    {
        numberOfSpawned++;
    }

    public void DeadOneEnemy()
    {
        numberOfDead++;
        if (numberOfDead >= numberOfEnemy && !win)
        {
            win = true;
            winGameOver.Win();
        }
    }

    public void GameOver()
    {
        winGameOver.GameOver();
    }

    /// <summary>
    /// Does not use anything set in Start: the shop calls it on a stage that never starts. Each
    /// reduce-cost level above 1 takes 5% off: at level 3, 200 becomes 180.
    /// </summary>
    public int getprice(VehicleType type)
    {
        int tank1_price = 100;
        int tank2_price = 150;
        int tank3_price = 200;
        int tirbar1_price = 80;
        int tirbar2_price = 120;
        int tirbar3_price = 160;
        int leaser1_price = 160;
        int leaser2_price = 220;
        int leaser3_price = 280;
        int bavar1_price = 140;
        int bavar2_price = 200;
        int bavar3_price = 260;
        int mag1_price = 160;
        int mag2_price = 220;
        int mag3_price = 280;
        int SANGAR_price = 130;
        int price;

        switch (type)
        {
            case VehicleType.TANK1:
                price = tank1_price;
                break;
            case VehicleType.TANK2:
                price = tank2_price;
                break;
            case VehicleType.TANK3:
                price = tank3_price;
                break;
            case VehicleType.TIRBAR1:
                price = tirbar1_price;
                break;
            case VehicleType.TIRBAR2:
                price = tirbar2_price;
                break;
            case VehicleType.TIRBAR3:
                price = tirbar3_price;
                break;
            case VehicleType.LEASER1:
                price = leaser1_price;
                break;
            case VehicleType.LEASER2:
                price = leaser2_price;
                break;
            case VehicleType.LEASER3:
                price = leaser3_price;
                break;
            case VehicleType.BAVAR1:
                price = bavar1_price;
                break;
            case VehicleType.BAVAR2:
                price = bavar2_price;
                break;
            case VehicleType.BAVAR3:
                price = bavar3_price;
                break;
            case VehicleType.MAG1:
                price = mag1_price;
                break;
            case VehicleType.MAG2:
                price = mag2_price;
                break;
            case VehicleType.MAG3:
                price = mag3_price;
                break;
            case VehicleType.SANGAR:
                price = SANGAR_price;
                break;
            default:
                price = 0;
                break;
        }

        ReadExtraValues read = FindObjectOfType<ReadExtraValues>();
        return (int)(price - price * (read.GetExtra_REDUCE_COST(type) - 1) / 20f);
    }

    public int GetBudget()
    {
        return budget;
    }

    public void SubtractBudget(int amount)
    {
        budget -= amount;
    }

    public void AddBudget(int amount)
    {
        budget += amount;
    }

    public bool IsMouseAction()
    {
        return mouseAction;
    }

    public void SetMouseAction(bool mouseAction)
    {
        this.mouseAction = mouseAction;
    }

    public string GetLvlNumber()
    {
        return lvlNumber;
    }
}
