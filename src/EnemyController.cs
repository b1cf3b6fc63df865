using UnityEngine;

/// <summary>
/// An enemy that moves toward its next waypoint. A magnetic wave stops it for the wave's stun
/// time; at 0 health it dies once, leaving its children and an explosion.
/// </summary>
public class EnemyController : MonoBehaviour
{
    public float speed;
    public float health;
    public GameObject explosionPrefab;
    private Vector3 nextPoint;
    private float stopUntil;
    private bool dead;
    private StageController stageController;

    private void Awake()
    {
        stageController = FindObjectOfType<StageController>();
    }

    public void SetStartPoint(GameObject startPoint)
    {
        nextPoint = startPoint.transform.position;
    }

    /// <summary>
    /// Also sent by RoadController's SendMessage when the enemy reaches a waypoint.
    /// </summary>
    public void NextPoint(Vector3 point)
    {
        nextPoint = point;
    }

    public Vector3 GetNextPoint()
    {
        return nextPoint;
    }

    void Update()
    {
        if (Time.time >= stopUntil)
        {
            transform.position = Vector3.MoveTowards(transform.position, nextPoint, speed * Time.deltaTime);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        MagneticWaveController wave = other.GetComponent<MagneticWaveController>();
        if (wave != null)
        {
            stopUntil = Time.time + wave.gettimeToStopMovment();
        }
    }

    public void Attack(float power)
    {
        health -= power;
        // Shots that land in the same frame as the killing one are not counted again.
        if (health <= 0 && !dead)
        {
            dead = true;
            SpawnEnemyOnDestroy spawner = GetComponent<SpawnEnemyOnDestroy>();
            if (spawner != null)
            {
                // The children are added to the stage's total before this death is counted.
                spawner.spawnChildEnemy();
            }
            GameObject explosion = Instantiate(explosionPrefab, transform.position, Quaternion.identity);
            explosion.GetComponent<ExplosionController>().SetScale(power);
            stageController.DeadOneEnemy();
            Destroy(gameObject);
        }
    }
}
