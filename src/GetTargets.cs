using UnityEngine;

/// <summary>
/// Finds the nearest enemy within this vehicle's upgraded range.
/// </summary>
public class GetTargets : MonoBehaviour
{
    public VehicleType vehicleType;
    public float range;

    public float GetExtraRange()
    {
        ReadExtraValues read = FindObjectOfType<ReadExtraValues>();
        // Each range level above 1 adds 10% of the base: at level 3, a range of 2 becomes 2.4.
        return range + range * (read.GetExtra_Range(vehicleType) - 1) / 10f;
    }

    /// <summary>
    /// Returns null when no enemy is within range.
    /// </summary>
    public GameObject getTarget(Vector3 position)
    {
        GameObject target = null;
        float minDistance = GetExtraRange();
        foreach (EnemyController enemy in FindObjectsOfType<EnemyController>())
        {
            float distance = Vector3.Distance(enemy.transform.position, position);
            if (distance <= minDistance)
            {
                minDistance = distance;
                target = enemy.gameObject;
            }
        }
        return target;
    }
}
