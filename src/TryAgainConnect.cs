/*
 * Holds an ad network app key string and has no behavior.
 */
using UnityEngine;

public class TryAgainConnect : MonoBehaviour
{
    private string appKey = "YOUR_TAPSELL_APP_KEY";
}
