/*
 * Drives a turret that aims its gun at the target chosen by GetTargets once per fire interval and
 * fires a magnetic wave stretched to reach it. Awake first scales the stun duration and the fire
 * interval by the player's stored upgrade levels, so the Fire loop started in Start uses the
 * upgraded values. Each shot hands the stun duration on to the wave it creates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MagneticTankController : MonoBehaviour {
    public GameObject gunPrefab;
    public GameObject head_gun;
    public GameObject bulletPrefabs;
    public GameObject fireShootPrefab;
    /// <summary>
    /// Seconds waited between shots, not shots per second.
    /// </summary>
    public float fireRate;
    public float timeToStopMovment;
    public AudioClip constructionSound;
    public AudioClip audioClip;
    private Vector3 bulletDirection;
    private Vector3 bulletRotation;
    private Vector3 point;
    private float lastShot;
    [SerializeField] private AudioSource audioSource;
    private GameObject[] nearObjects;
    private EnemyController enemy;
    private StageController stageController;

    public void setPoint(Vector3 point)
    {
        this.point = point;
    }

    private void SetExtras()
    {
        timeToStopMovment = GetExtraStun();
        fireRate = GetExtraFireRate();

    }

    /// <summary>
    /// Adds 10% of the base per stun level above 1, so 2 s at level 3 gives 2.4 s. It reads the
    /// current field, so a second call would compound.
    /// </summary>
    public float GetExtraStun()
    {
        ReadExtraValues read = FindObjectOfType<ReadExtraValues>();
        return timeToStopMovment + (timeToStopMovment * (read.GetExtra_Stun() - 1) / 10f);
    }

    /// <summary>
    /// Cuts 5% of the interval per speed level above 1 for this vehicle type, so 1 s at level 3
    /// gives 0.9 s.
    /// </summary>
    public float GetExtraFireRate()
    {
        ReadExtraValues read = FindObjectOfType<ReadExtraValues>();
        return fireRate - (fireRate * (read.GetExtra_Speed(GetComponent<GetTargets>().vehicleType) - 1) / 20f);
    }

    private void Awake()
    {
        SetExtras();

        if (constructionSound != null)
        {
            audioSource.PlayOneShot(constructionSound);
        }
        stageController = FindObjectOfType<StageController>();
    }
    // Use this for initialization
    void Start () {
        StartCoroutine(Fire());
        
    }
    void OnMouseDown()
    {
        if (stageController.IsMouseAction())
        {
            CircleSelectController circleSelectController = gameObject.GetComponentInParent<CircleSelectController>();
        }
    }
    IEnumerator Fire()
    {

        GameObject target = gameObject.GetComponent<GetTargets>().getTarget(transform.position);
        if (target != null)
        {
            Vector3 bulletDirection = target.transform.position - gunPrefab.transform.position;
            // Turns the gun so its local up axis points at the target in the 2D plane.
            Quaternion newRot = Quaternion.LookRotation(Vector3.forward, bulletDirection);
            gunPrefab.transform.rotation = newRot;
            Instantiate(fireShootPrefab, head_gun.transform.position, newRot);

            GameObject currentBullet = Instantiate(bulletPrefabs, head_gun.transform.position, Quaternion.identity);
            float distance = Vector3.Distance(target.transform.position, head_gun.transform.position);
            
            currentBullet.GetComponent<MagneticWaveController>().setRotationAndScale(target.transform.position, distance);
            currentBullet.GetComponent<MagneticWaveController>().settimeToStopMovment(timeToStopMovment);
            lastShot = Time.time;
            audioSource.PlayOneShot(audioClip);
        }
        else
        {
            gunPrefab.transform.rotation = Quaternion.identity;
        }
        // The loop goes on by starting a fresh coroutine. With no target it still waits the full
        // interval before looking again.
        yield return new WaitForSeconds(fireRate);
        StartCoroutine(Fire());
    }
}
