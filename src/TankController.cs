using System.Collections;
using UnityEngine;

/// <summary>
/// A vehicle that shoots the nearest enemy in range every fire-rate seconds. The base values are
/// kept as they are; the boosted ones are computed on each call, so the shop can read them on
/// prefabs.
/// </summary>
public class TankController : MonoBehaviour
{
    public float power;
    public float fireRate;

    public float GetExtraPower()
    {
        ReadExtraValues read = FindObjectOfType<ReadExtraValues>();
        // Each power level above 1 adds 10% of the base: at level 3, a power of 10 becomes 12.
        return power + power * (read.GetExtra_Power(GetComponent<GetTargets>().vehicleType) - 1) / 10f;
    }

    public float GetExtraFireRate()
    {
        ReadExtraValues read = FindObjectOfType<ReadExtraValues>();
        // Each speed level above 1 cuts the delay between shots by 5%.
        return fireRate - (fireRate * (read.GetExtra_Speed(GetComponent<GetTargets>().vehicleType) - 1) / 20f);
    }

    void Start()
    {
        StartCoroutine(Fire());
    }

    IEnumerator Fire()
    {
        GameObject target = GetComponent<GetTargets>().getTarget(transform.position);
        if (target != null)
        {
            target.GetComponent<EnemyController>().Attack(GetExtraPower());
        }
        yield return new WaitForSeconds(GetExtraFireRate());
        StartCoroutine(Fire());
    }
}
