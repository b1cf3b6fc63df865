/*
 * Keeps the player's coin total in PlayerPrefs: Awake loads it, giving 0 when it is unset, and
 * each AddCoin saves it and shows it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinRepository : MonoBehaviour
{
    public Text existCoin;
    private int coin;
    private void Awake()
    {
        coin = PlayerPrefs.GetInt("GOLD_COIN");
        if (existCoin != null)
        {
            existCoin.text = coin.ToString();
        }
    }

    public void AddCoin(int _coin)
    {
        coin += _coin;
        PlayerPrefs.SetInt("GOLD_COIN", coin);
        if (existCoin != null)
        {
            existCoin.text = coin.ToString();
        }
    }
}
