using UnityEngine;

/// <summary>
/// The player's vehicles. The names are part of the PlayerPrefs keys, so they must not change.
/// </summary>
public enum VehicleType
{
    TANK1, TANK2, TANK3,
    TIRBAR1, TIRBAR2, TIRBAR3,
    LEASER1, LEASER2, LEASER3,
    BAVAR1, BAVAR2, BAVAR3,
    MAG1, MAG2, MAG3,
    SANGAR
}
