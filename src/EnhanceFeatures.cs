/*
 * Tracks one upgrade level for one vehicle type and feature, stored in PlayerPrefs under the
 * vehicle type name followed by the feature name. It shows the resulting stats of three vehicle
 * variants in a text field. Awake loads the level or seeds it at 1. Start fills the text and
 * enables the button only when the parent BuyVehicle is unlocked. AddValue raises the stored level
 * by one and refreshes the text. GetPrice turns the current level into the next upgrade's cost,
 * and RangeController calls GetValue, GetPrice and AddValue to run each purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DigitalRuby.ThunderAndLightning;


public class EnhanceFeatures : MonoBehaviour
{
    /// <summary>
    /// Sets the maximum number of decimal places GetRoundValue prints; 0 or less truncates to an
    /// integer.
    /// </summary>
    public int roundCount = 1;


    public VehicleType vehicleType;
    public FEATURES features;
    public Button button;

    public GameObject vehicle1;
    public GameObject vehicle2;
    public GameObject vehicle3;

    public Text txtFeatureValue;

    BuyVehicle buyVehicle;
    public StageController stageController;
    public SangarController sangarController;

    /// <summary>
    /// Cached upgrade level, set in Awake so that Start calls on other components already see the
    /// stored level through GetValue.
    /// </summary>
    int value;

    public int GetValue()
    {
        return value;
    }

    public void AddValue()
    {
        // Re-reads the stored level instead of trusting the cached field, then writes back one
        // more. No upper limit is enforced here; RangeController stops at 10.
        value = PlayerPrefs.GetInt(vehicleType.ToString()+ features.ToString());
        value += 1;
        PlayerPrefs.SetInt(vehicleType.ToString() + features.ToString(), value);
        // The text shows what the vehicle components report, not value itself.
        SetFeatureValue();
    }

    public int GetPrice()
    {
        int tirbar_price = 400;
        int tank_price = 500;
        int bavar_price = 700;
        int leaser_price = 800;
        int magnetic_price = 800;
        int SANGAR_price = 650;

        // Price grows linearly with level as base + (value - 1) / divisor * base, truncated to
        // int. A tank at level 1 costs 500; at level 4 it costs 500 + 3 / 3.5 * 500 = 928.57,
        // which becomes 928. Types not listed cost 0.
        switch (vehicleType)
        {
            case VehicleType.TANK1:
                {
                    return (int)(tank_price + ((value -1)/3.5f) * tank_price);
                }
            case VehicleType.TIRBAR1:
                {
                    return (int)(tirbar_price + ((value - 1) / 3.5f) * tirbar_price);
                }
            case VehicleType.BAVAR1:
                {
                    return (int)(bavar_price + ((value - 1) / 3.8f) * bavar_price);
                }
            case VehicleType.LEASER1:
                {
                    return (int)(leaser_price + ((value - 1) / 3.9f) * leaser_price);
                }
            case VehicleType.MAG1:
                {
                    return (int)(magnetic_price + ((value - 1) / 3.9f) * magnetic_price);
                }
            case VehicleType.SANGAR:
                {
                    return (int)(SANGAR_price + ((value - 1) / 3.7f) * SANGAR_price);
                }
            default:
                {
                    return 0;
                }
        }


    }


    private void Awake()
    {
        // On first run for this vehicle and feature the level is stored as 1, so the price starts
        // at the base and RangeController shows one bar.
        if (!PlayerPrefs.HasKey(vehicleType.ToString() + features.ToString()))
        {
            PlayerPrefs.SetInt(vehicleType.ToString() + features.ToString(), 1);
            this.value = 1;
        }
        else
        {
            this.value = PlayerPrefs.GetInt(vehicleType.ToString() + features.ToString());
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        SetFeatureValue();
        // BuyVehicle is looked up on a parent; if none is found the isLock call below throws.
        buyVehicle = this.GetComponentInParent<BuyVehicle>();
        // A locked vehicle disables the upgrade button until EnableButton turns it back on.
        if (buyVehicle.isLock())
        {
            button.enabled = false;
        }
        else
        {
            button.enabled = true;
        }
    }

    public void EnableButton()
    {
        button.enabled = true;
    }
    /// <summary>
    /// Builds the display text by asking the vehicle components for their boosted stats. SANGAR
    /// reads only vehicle1, plus the SangarController for health. Every other type joins the three
    /// variants with " , ".
    /// </summary>
    void SetFeatureValue()
    {
        if (vehicleType == VehicleType.SANGAR)
        {
            switch (features)
            {
                case FEATURES.POWER:
                    {
                        txtFeatureValue.text =
                            GetRoundValue(vehicle1.GetComponent<TankController>().GetExtraPower());
                        break;
                    }
                case FEATURES.RANGE:
                    {
                        txtFeatureValue.text =
                           GetRoundValue(vehicle1.GetComponent<GetTargets>().GetExtraRange());
                        break;
                    }
                case FEATURES.SPEED:
                    {
                        // Fire rate is shown as 6 / rate * 10, so a rate of 1.5 displays 40.
                        txtFeatureValue.text =
                            GetRoundValue((6 / vehicle1.GetComponent<TankController>().GetExtraFireRate()) * 10);
                        break;
                    }
                case FEATURES.STUN:
                    {
                        // STUN leaves the text unchanged for SANGAR.
                        break;
                    }
                case FEATURES.HELATH:
                    {
                        txtFeatureValue.text =
                          GetRoundValue(sangarController.GetExtraHealth());
                        break;
                    }
            }
        }
        else
        {
            switch (features)
            {
                case FEATURES.POWER:
                    {
                        switch (vehicleType)
                        {
                            case VehicleType.LEASER1:
                                {
                                    txtFeatureValue.text =
                                        GetRoundValue(vehicle1.GetComponent<LeaserController>().GetExtraPower()) + " , " +
                                        GetRoundValue(vehicle2.GetComponent<LeaserController>().GetExtraPower()) + " , " +
                                        GetRoundValue(vehicle3.GetComponent<LeaserController>().GetExtraPower());
                                    break;
                                }
                            // BAVAR1 and TIRBAR1 tag the second and third variants with (✕2) and
                            // (✕3); the other types print bare values.
                            case VehicleType.BAVAR1:
                                {
                                    txtFeatureValue.text =
                                        GetRoundValue(vehicle1.GetComponent<TankController>().GetExtraPower()) + " , " +
                                        GetRoundValue(vehicle2.GetComponent<TankController>().GetExtraPower()) + "(✕2) , " +
                                        GetRoundValue(vehicle3.GetComponent<TankController>().GetExtraPower()) + "(✕3)";
                                    break;
                                }
                            case VehicleType.TIRBAR1:
                                {
                                    txtFeatureValue.text =
                                        GetRoundValue(vehicle1.GetComponent<TankController>().GetExtraPower()) + " , " +
                                        GetRoundValue(vehicle2.GetComponent<TankController>().GetExtraPower()) + "(✕2) , " +
                                        GetRoundValue(vehicle3.GetComponent<TankController>().GetExtraPower()) + "(✕3)";
                                    break;
                                }
                            default:
                                {
                                    txtFeatureValue.text =
                                        GetRoundValue(vehicle1.GetComponent<TankController>().GetExtraPower()) + " , " +
                                        GetRoundValue(vehicle2.GetComponent<TankController>().GetExtraPower()) + " , " +
                                        GetRoundValue(vehicle3.GetComponent<TankController>().GetExtraPower());
                                    break;
                                }
                        }
                        break;
                    }
                case FEATURES.SPEED:
                    {
                        switch (vehicleType)
                        {
                            case VehicleType.LEASER1:
                                {
                                    txtFeatureValue.text =
                                        GetRoundValue((6 / vehicle1.GetComponent<LeaserController>().GetExtraFireRate()) * 10) + " , " +
                                        GetRoundValue((6 / vehicle2.GetComponent<LeaserController>().GetExtraFireRate()) * 10) + " , " +
                                        GetRoundValue((6 / vehicle3.GetComponent<LeaserController>().GetExtraFireRate()) * 10);
                                    break;
                                }
                            case VehicleType.MAG1:
                                {
                                    txtFeatureValue.text =
                                        GetRoundValue((6 / vehicle1.GetComponent<MagneticTankController>().GetExtraFireRate()) * 10) + " , " +
                                        GetRoundValue((6 / vehicle2.GetComponent<MagneticTankController>().GetExtraFireRate()) * 10) + " , " +
                                        GetRoundValue((6 / vehicle3.GetComponent<MagneticTankController>().GetExtraFireRate()) * 10);
                                    break;
                                }

                            default:
                                {
                                    txtFeatureValue.text =
                                        GetRoundValue(6 / vehicle1.GetComponent<TankController>().GetExtraFireRate() * 10) + " , " +
                                        GetRoundValue((6 / vehicle2.GetComponent<TankController>().GetExtraFireRate()) * 10) + " , " +
                                        GetRoundValue((6 / vehicle3.GetComponent<TankController>().GetExtraFireRate()) * 10);
                                    break;
                                }
                        }
                        break;
                    }
                case FEATURES.RANGE:
                    {
                        txtFeatureValue.text =
                               GetRoundValue(vehicle1.GetComponent<GetTargets>().GetExtraRange()) + " , " +
                               GetRoundValue(vehicle2.GetComponent<GetTargets>().GetExtraRange()) + " , " +
                               GetRoundValue(vehicle3.GetComponent<GetTargets>().GetExtraRange());
                        break;
                    }
                case FEATURES.REDUCE_COST:
                    {
                        // Shows the current price StageController gives for each variant, using
                        // the vehicle type taken from that variant's GetTargets.
                        txtFeatureValue.text =
                              GetRoundValue(stageController.getprice(vehicle1.GetComponent<GetTargets>().vehicleType)) + " , " +
                              GetRoundValue(stageController.getprice(vehicle2.GetComponent<GetTargets>().vehicleType)) + " , " +
                              GetRoundValue(stageController.getprice(vehicle3.GetComponent<GetTargets>().vehicleType));
                        break;
                    }
                case FEATURES.STUN:
                    {
                        txtFeatureValue.text =
                             GetRoundValue(vehicle1.GetComponent<MagneticTankController>().GetExtraStun()) + " , " +
                             GetRoundValue(vehicle2.GetComponent<MagneticTankController>().GetExtraStun()) + " , " +
                             GetRoundValue(vehicle3.GetComponent<MagneticTankController>().GetExtraStun());
                        break;
                    }
                // For types other than SANGAR, HELATH leaves the text unchanged.
                case FEATURES.HELATH:
                    {
                        break;
                    }
            }
        }
    }
    /// <summary>
    /// Builds a custom format with roundCount optional digits; roundCount 2 gives "#.##", so 3.456
    /// prints "3.46" and 3 prints "3". Because the digit before the point is optional too, 0.5
    /// prints ".5" and 0 prints an empty string.
    /// </summary>
    string GetRoundValue(float val)
    {
        string decimals = "";
        string res = "";
        for (int i = 0; i < roundCount; i++)
        {
            decimals += "#";
        }

        if (roundCount > 0)
        {
            res = val.ToString($"#.{decimals}");
        }
        else
        {
            // When roundCount is zero or negative, the value is cast to int, which truncates
            // toward zero: 2.9 shows "2" and -2.9 shows "-2".
            res = ((int)val).ToString();
        }

        return res;
    }
}
