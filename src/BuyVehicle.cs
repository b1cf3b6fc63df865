using UnityEngine;

/// <summary>
/// Parent of the shop rows of one vehicle. A vehicle with a price starts locked; buying it saves
/// it unlocked under "VEHICLE_LOCK" + its type and enables its upgrade rows.
/// </summary>
public class BuyVehicle : MonoBehaviour
{
    public VehicleType vehicleType;
    public int price;
    public EnhanceFeatures[] enhanceFeatures;

    public bool isLock()
    {
        if (PlayerPrefs.HasKey("VEHICLE_LOCK" + vehicleType.ToString()))
        {
            return PlayerPrefs.GetInt("VEHICLE_LOCK" + vehicleType.ToString()) == 1;
        }
        else
        {
            return price > 0;
        }
    }

    public void BuyIt()
    {
        MinistryController ministry = FindObjectOfType<MinistryController>();
        if (isLock() && ministry.CanBuy(price))
        {
            ministry.Buy(price);
            PlayerPrefs.SetInt("VEHICLE_LOCK" + vehicleType.ToString(), 0);
            foreach (EnhanceFeatures row in enhanceFeatures)
            {
                row.EnableButton();
            }
        }
    }
}
