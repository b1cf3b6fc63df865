/*
 * Holds an interstitial ad zone identifier string and a public request flag.
 */
using UnityEngine;
using UnityEngine.Networking;


public class AdManagerInterstitial : MonoBehaviour
{
    private readonly string ZONE_ID = "YOUR_TAPSELL_INTERSTITIAL_ZONE_ID";
    public bool requestIsOK;

}
