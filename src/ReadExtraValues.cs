/*
 * Looks up the player's stored upgrade levels in PlayerPrefs by vehicle family and feature. Every
 * level of a family, such as TANK1, TANK2 and TANK3, reads the key of its first level, so upgrades
 * are shared across the family. Any key not yet stored, and any vehicle type without a case,
 * yields level 1. The stun, fire-rate and health formulas turn level 1 into no bonus, since they
 * scale by the level minus one.
 */
using UnityEngine;

/// <summary>
/// Holds no state, and each call reads PlayerPrefs afresh, so a level saved during play shows up on
/// the next call. Callers find it with FindObjectOfType, so one instance has to exist in the scene.
/// </summary>
public class ReadExtraValues : MonoBehaviour {

	/// <summary>
	/// Power level: the TANK, TIRBAR, LEASER, BAVAR and MAG families each map to their first-level
	/// key, and SANGAR maps to its own.
	/// </summary>
	public int GetExtra_Power(VehicleType vehicleType) {
        switch (vehicleType)
        {
            case VehicleType.TANK1:
                return ReadValue(VehicleType.TANK1, FEATURES.POWER);
            case VehicleType.TANK2:
                // TANK2 and TANK3 share TANK1's stored level, so a value saved under "TANK2POWER"
                // is never read here.
                return ReadValue(VehicleType.TANK1, FEATURES.POWER);
            case VehicleType.TANK3:
                return ReadValue(VehicleType.TANK1, FEATURES.POWER);
            case VehicleType.TIRBAR1:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.POWER);
            case VehicleType.TIRBAR2:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.POWER);
            case VehicleType.TIRBAR3:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.POWER);
            case VehicleType.LEASER1:
                return ReadValue(VehicleType.LEASER1, FEATURES.POWER);
            case VehicleType.LEASER2:
                return ReadValue(VehicleType.LEASER1, FEATURES.POWER);
            case VehicleType.LEASER3:
                return ReadValue(VehicleType.LEASER1, FEATURES.POWER);
            case VehicleType.BAVAR1:
                return ReadValue(VehicleType.BAVAR1, FEATURES.POWER);
            case VehicleType.BAVAR2:
                return ReadValue(VehicleType.BAVAR1, FEATURES.POWER);
            case VehicleType.BAVAR3:
                return ReadValue(VehicleType.BAVAR1, FEATURES.POWER);
            case VehicleType.MAG1:
                return ReadValue(VehicleType.MAG1, FEATURES.POWER);
            case VehicleType.MAG2:
                return ReadValue(VehicleType.MAG1, FEATURES.POWER);
            case VehicleType.MAG3:
                return ReadValue(VehicleType.MAG1, FEATURES.POWER);
            case VehicleType.SANGAR:
                return ReadValue(VehicleType.SANGAR, FEATURES.POWER);
            default:
                // Any other type gets level 1 without touching PlayerPrefs.
                return 1;
        }
    }

    /// <summary>
    /// Range level, using the same family mapping as GetExtra_Power.
    /// </summary>
    public int GetExtra_Range(VehicleType vehicleType) {

        switch (vehicleType)
        {
            case VehicleType.TANK1:
                return ReadValue(VehicleType.TANK1, FEATURES.RANGE);
            case VehicleType.TANK2:
                return ReadValue(VehicleType.TANK1, FEATURES.RANGE);
            case VehicleType.TANK3:
                return ReadValue(VehicleType.TANK1, FEATURES.RANGE);
            case VehicleType.TIRBAR1:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.RANGE);
            case VehicleType.TIRBAR2:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.RANGE);
            case VehicleType.TIRBAR3:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.RANGE);
            case VehicleType.LEASER1:
                return ReadValue(VehicleType.LEASER1, FEATURES.RANGE);
            case VehicleType.LEASER2:
                return ReadValue(VehicleType.LEASER1, FEATURES.RANGE);
            case VehicleType.LEASER3:
                return ReadValue(VehicleType.LEASER1, FEATURES.RANGE);
            case VehicleType.BAVAR1:
                return ReadValue(VehicleType.BAVAR1, FEATURES.RANGE);
            case VehicleType.BAVAR2:
                return ReadValue(VehicleType.BAVAR1, FEATURES.RANGE);
            case VehicleType.BAVAR3:
                return ReadValue(VehicleType.BAVAR1, FEATURES.RANGE);
            case VehicleType.MAG1:
                return ReadValue(VehicleType.MAG1, FEATURES.RANGE);
            case VehicleType.MAG2:
                return ReadValue(VehicleType.MAG1, FEATURES.RANGE);
            case VehicleType.MAG3:
                return ReadValue(VehicleType.MAG1, FEATURES.RANGE);
            case VehicleType.SANGAR:
                return ReadValue(VehicleType.SANGAR, FEATURES.RANGE);
            default:
                return 1;
        }
    }

    /// <summary>
    /// Speed level with the same mapping. MagneticTankController uses it to shorten its fire
    /// interval by 5% per level above 1, so level 3 takes off 10%.
    /// </summary>
    public int GetExtra_Speed(VehicleType vehicleType) {
        switch (vehicleType)
        {
            case VehicleType.TANK1:
                return ReadValue(VehicleType.TANK1, FEATURES.SPEED);
            case VehicleType.TANK2:
                return ReadValue(VehicleType.TANK1, FEATURES.SPEED);
            case VehicleType.TANK3:
                return ReadValue(VehicleType.TANK1, FEATURES.SPEED);
            case VehicleType.TIRBAR1:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.SPEED);
            case VehicleType.TIRBAR2:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.SPEED);
            case VehicleType.TIRBAR3:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.SPEED);
            case VehicleType.LEASER1:
                return ReadValue(VehicleType.LEASER1, FEATURES.SPEED);
            case VehicleType.LEASER2:
                return ReadValue(VehicleType.LEASER1, FEATURES.SPEED);
            case VehicleType.LEASER3:
                return ReadValue(VehicleType.LEASER1, FEATURES.SPEED);
            case VehicleType.BAVAR1:
                return ReadValue(VehicleType.BAVAR1, FEATURES.SPEED);
            case VehicleType.BAVAR2:
                return ReadValue(VehicleType.BAVAR1, FEATURES.SPEED);
            case VehicleType.BAVAR3:
                return ReadValue(VehicleType.BAVAR1, FEATURES.SPEED);
            case VehicleType.MAG1:
                return ReadValue(VehicleType.MAG1, FEATURES.SPEED);
            case VehicleType.MAG2:
                return ReadValue(VehicleType.MAG1, FEATURES.SPEED);
            case VehicleType.MAG3:
                return ReadValue(VehicleType.MAG1, FEATURES.SPEED);
            case VehicleType.SANGAR:
                return ReadValue(VehicleType.SANGAR, FEATURES.SPEED);
            default:
                return 1;
        }
    }

    /// <summary>
    /// Cost-reduction level. SANGAR has no case here, so it falls to the default of 1 and no stored
    /// key is read.
    /// </summary>
    public int GetExtra_REDUCE_COST(VehicleType vehicleType) {
        switch (vehicleType)
        {
            case VehicleType.TANK1:
                return ReadValue(VehicleType.TANK1, FEATURES.REDUCE_COST);
            case VehicleType.TANK2:
                return ReadValue(VehicleType.TANK1, FEATURES.REDUCE_COST);
            case VehicleType.TANK3:
                return ReadValue(VehicleType.TANK1, FEATURES.REDUCE_COST);
            case VehicleType.TIRBAR1:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.REDUCE_COST);
            case VehicleType.TIRBAR2:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.REDUCE_COST);
            case VehicleType.TIRBAR3:
                return ReadValue(VehicleType.TIRBAR1, FEATURES.REDUCE_COST);
            case VehicleType.LEASER1:
                return ReadValue(VehicleType.LEASER1, FEATURES.REDUCE_COST);
            case VehicleType.LEASER2:
                return ReadValue(VehicleType.LEASER1, FEATURES.REDUCE_COST);
            case VehicleType.LEASER3:
                return ReadValue(VehicleType.LEASER1, FEATURES.REDUCE_COST);
            case VehicleType.BAVAR1:
                return ReadValue(VehicleType.BAVAR1, FEATURES.REDUCE_COST);
            case VehicleType.BAVAR2:
                return ReadValue(VehicleType.BAVAR1, FEATURES.REDUCE_COST);
            case VehicleType.BAVAR3:
                return ReadValue(VehicleType.BAVAR1, FEATURES.REDUCE_COST);
            case VehicleType.MAG1:
                return ReadValue(VehicleType.MAG1, FEATURES.REDUCE_COST);
            case VehicleType.MAG2:
                return ReadValue(VehicleType.MAG1, FEATURES.REDUCE_COST);
            case VehicleType.MAG3:
                return ReadValue(VehicleType.MAG1, FEATURES.REDUCE_COST);
            default:
                return 1;
        }
    }
    /// <summary>
    /// Stun exists only for the MAG family and is always read from the MAG1 key.
    /// </summary>
    public int GetExtra_Stun()
    {
        return ReadValue(VehicleType.MAG1, FEATURES.STUN);
    }
    /// <summary>
    /// Health is read from the SANGAR key only. SangarController adds 20% per level above 1.
    /// </summary>
    public int GetExtra_Health()
    {
        return ReadValue(VehicleType.SANGAR, FEATURES.HELATH);
    }
    void Start() {


    }
	/// <summary>
	/// The key is the two enum names joined with no separator, e.g. MAG1 with STUN gives
	/// "MAG1STUN". Checking HasKey first makes an unset key return 1 instead of GetInt's default of
	/// 0, which would turn every level-minus-one bonus negative.
	/// </summary>
	int ReadValue(VehicleType vehicleType, FEATURES features)
    {
        if (PlayerPrefs.HasKey(vehicleType.ToString() + features.ToString()))
        {
            return PlayerPrefs.GetInt(vehicleType.ToString() + features.ToString());
        }
        else
        {
            return 1;
        }
    }

}
