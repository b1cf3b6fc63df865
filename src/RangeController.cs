/*
 * Upgrade bar for one EnhanceFeatures. It enables one image per upgrade level out of 10 and shows
 * either the next price or MAXIMUM. AddCount charges the MinistryController, raises the level and
 * plays a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class RangeController : MonoBehaviour
{

    public Image[] images;
    public Text txtprice;
    public AudioClip audioClip;
    [SerializeField]
    AudioSource audioSource;
    int countEnable;

    public EnhanceFeatures enhanceFeatures;
    MinistryController ministryController;

    private void Awake()
    {
        countEnable = 0;
    }
    // Start is called before the first frame update
    void Start()
    {
        ministryController = FindObjectOfType<MinistryController>();

        countEnable = enhanceFeatures.GetValue();

        txtprice.text = enhanceFeatures.GetPrice().ToString();

        EnableCount();
    }

    /// <summary>
    /// images needs at least 10 entries; a countEnable above the array length throws in the first
    /// loop.
    /// </summary>
    void EnableCount()
    {
        for (int i = 0; i < countEnable; i++)
        {
            images[i].enabled = true;
        }

        for (int i = countEnable; i < 10; i++)
        {
            images[i].enabled = false;
        }

        if(countEnable < 10)
        {
            txtprice.text = enhanceFeatures.GetPrice().ToString();
        }
        else
        {
            txtprice.text = "MAXIMUM";
        }
    }

    public void AddCount()
    {
        // The price is read before AddValue, so the charge covers the level being bought. Once
        // AddValue runs, GetPrice reflects the new level for the label.
        if (countEnable < 10 && ministryController.CanBuy(enhanceFeatures.GetPrice()))
        {
            ministryController.Buy(enhanceFeatures.GetPrice());
            enhanceFeatures.AddValue();
            countEnable = enhanceFeatures.GetValue();
            EnableCount();
            audioSource.PlayOneShot(audioClip);
        }
    }

}
