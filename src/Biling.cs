/*
 * Buys a coin pack through Cafe Bazaar billing and credits the coins it contains. BilingCoin does
 * nothing unless billing is already initialized. On success it logs the purchase, parses the coin
 * count from the SKU, adds it through the CoinRepository found in Start and then consumes the SKU.
 * On failure it only reports the message.
 */
using CafeBazaar.Billing;
using UnityEngine;
using UnityEngine.UI;

public class Biling : MonoBehaviour
{
    private CoinRepository coinRepository;
    public Text log;
    public string SKU;
    public void BilingCoin()
    {
        if (BazaarBilling.IsInited)
        {
            BazaarBilling.Purchase(SKU, result =>
            {
                if (result.Successful)
                {
                    var purchase = result.Body;
                    Debug.Log("Purchase info :");
                    Debug.Log("   ProductId         : " + purchase.ProductId);
                    Debug.Log("   OrderId           : " + purchase.OrderId);
                    Debug.Log("   PurchaseToken     : <hidden>");
                    Debug.Log("   PurchaseTime      : " + purchase.PurchaseTime);
                    Debug.Log("   DeveloperPayload  : " + purchase.DeveloperPayload);
                    Debug.Log("   State             : " + purchase.State.ToString());
                    Debug.Log("   ProductType       : " + purchase.ProductType.ToString());
                    if (log != null)
                        log.text = "State: " + purchase.State.ToString();

                    // The SKU must be "Coin" followed by digits: for "Coin500" the count is 500,
                    // and any other text makes int.Parse throw before any coins are added.
                    var changer2 = int.Parse(SKU.Replace("Coin", ""));
                    Debug.Log("Coin=" + changer2);
                    coinRepository.AddCoin(changer2);

                    // Consume runs only after the coins have been added, and its result is only
                    // logged.
                    _Consume(SKU);
                }
                else
                {
                    if (log != null)
                        log.text = "Purchase Failed :" + result.Message;
                    Debug.Log("Purchase Failed :" + result.Message);
                }
            });
        }
    }
    private void _Consume(string _SKU)
    {
        BazaarBilling.Consume(_SKU, result =>
        {
            if (result.Successful)
            {
                Debug.Log("Consume Gem1 Successful");
            }
            else
            {
                Debug.Log("Consume Gem1 Failed :" + result.Message);
            }
        });
    }

    // Start is called before the first frame update
    void Start()
    {
        // Start must run before a purchase completes, because AddCoin is called on this reference
        // without a null check.
        coinRepository = FindObjectOfType<CoinRepository>();
    }

   
}
