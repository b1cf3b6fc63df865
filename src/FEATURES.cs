using UnityEngine;

/// <summary>
/// The upgradable stats. The names are part of the PlayerPrefs keys, so they must not change.
/// </summary>
public enum FEATURES
{
    POWER, RANGE, SPEED, REDUCE_COST, STUN, HELATH
}
