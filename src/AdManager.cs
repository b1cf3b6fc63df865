/*
 * Holds a coin repository reference, an ad zone identifier string and a panel for showing no
 * internet.
 */
using UnityEngine;
using System.Security.Cryptography;
using UnityEngine.Networking;

public class AdManager : MonoBehaviour
{
    CoinRepository coinRepository;
    private string ZONE_ID = "YOUR_TAPSELL_ZONE_ID";
    public GameObject pnlSHowNoInternet;
}
