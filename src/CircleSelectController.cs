using UnityEngine;

/// <summary>
/// Marks a vehicle's selection circle; it is only looked up by type.
/// </summary>
public class CircleSelectController : MonoBehaviour
{
}
