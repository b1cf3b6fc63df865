using UnityEngine;

/// <summary>
/// The circle around a placed vehicle; it is a child of the vehicle it covers.
/// </summary>
public class CoverCircleController : MonoBehaviour
{
    public GameObject GetMyParent()
    {
        return transform.parent.gameObject;
    }
}
