/*
 * Holds an ad network app key string and has no behavior.
 */
using UnityEngine;

public class ConnectToTapSell : MonoBehaviour
{
    private string appKey = "YOUR_TAPSELL_APP_KEY";
}
