/*
 * Initializes Cafe Bazaar billing once when the scene starts and reports the outcome to an
 * optional log Text and to the console. Start calls Init, which calls ActiveBazar only if billing
 * is not already initialized. GetPriceCoin stores the SKU details for two gem SKUs in products,
 * and GetProduct indexes into that list.
 */
using CafeBazaar.Billing;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BilingBazar : MonoBehaviour
{
    public Text log;
    private List<Product> products;
    private void ActiveBazar()
    {
        if (log != null)
        {
            log.text = "Start BAzar";
        }
        BazaarBilling.Init(result =>
        {
            if (result.Successful)
            {
                if (log != null)
                {
                    log.text = "BazaarBilling is inited.";
                }
                Debug.Log("BazaarBilling is inited.");
            }
            else
            {
                if (log != null)
                {
                    log.text = "BazaarBilling Can't init !";
                }
                Debug.Log("BazaarBilling Can't init !");
            }
        });
    }

    private void GetPriceCoin()
    {
        BazaarBilling.GetSkuDetails(new[] { "Gem1", "Gem2" }, result =>
        {
            if (result.Successful)
            {
                // products stays null until this callback succeeds, and a failure leaves it
                // unchanged.
                products = result.Body;
            }
            else
            {
                Debug.Log("Failed :" + result.Message);
            }
        });
    }
    
    public void Init()
    {
        if (!BazaarBilling.IsInited)
        {
            ActiveBazar();
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        Init();
    }
    private Product GetProduct(int i)
    {
        // i must be a valid index into the list returned by GetSkuDetails.
        return products[i];
    }
}
