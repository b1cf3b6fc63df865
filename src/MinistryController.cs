/*
 * Holds the player's gold balance. Start loads it from the GOLD_COIN PlayerPrefs key, using 0 if
 * the key is absent. Every spend or gain is written straight back to that key and to the txtCoin
 * label.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class MinistryController : MonoBehaviour
{
    int goldCoin;

    public Text txtCoin;

    // Start is called before the first frame update
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (PlayerPrefs.HasKey("GOLD_COIN"))
        {
            goldCoin = PlayerPrefs.GetInt("GOLD_COIN");
        }
        else
        {
            goldCoin = 0;
        }

        txtCoin.text = goldCoin.ToString();
    }

    public bool CanBuy(int price)
    {
        // An exact match counts as affordable.
        if(price <= goldCoin)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Buy does not call CanBuy itself; RangeController checks CanBuy before calling it.
    /// </summary>
    public void Buy(int price)
    {
        goldCoin -= price;
        PlayerPrefs.SetInt("GOLD_COIN", goldCoin);
        txtCoin.text = goldCoin.ToString();

    }
    public void AddCoin(int coin)
    {
        goldCoin += coin;
        PlayerPrefs.SetInt("GOLD_COIN", goldCoin);
        txtCoin.text = goldCoin.ToString();
    }
}
