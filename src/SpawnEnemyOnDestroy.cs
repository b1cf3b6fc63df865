/*
 * Spawns copies of an enemy prefab around this object when spawnChildEnemy is called, and each
 * copy carries on along the parent enemy's route. OnDestroy itself does nothing.
 */
using UnityEngine;

public class SpawnEnemyOnDestroy : MonoBehaviour {

    [SerializeField] private GameObject enemeyPrefab;
    [SerializeField] private EnemyController enemyController;
    [SerializeField] private int numSpawnEnemy = 1;
    private StageController stageController;
    // Use this for initialization
    void Start () {
		
	}

    void Awake()
    {
        stageController = FindObjectOfType<StageController>();
    }
    void OnDestroy()
    {

    }

    public void spawnChildEnemy ()
    {
        for (int i = 0; i < numSpawnEnemy; i++)
        {
            // Offsets are random within about half a unit: x from −0.45 to 0.5 and y from −0.47 to
            // 0.47.
            GameObject newEnemy = Instantiate(enemeyPrefab, transform.position + new Vector3(Random.Range(-0.45f, 0.5f),
                Random.Range(-0.47f, 0.47f), 0), Quaternion.identity);
            if (newEnemy != null)
            {
                // Each kept child raises the stage's enemy count and copies this tag so road
                // points steer it. Without both references the child is destroyed at once.
                if (enemyController != null && stageController != null)
                {
                    stageController.AddNumberEnemy(1);
                    newEnemy.GetComponent<EnemyController>().NextPoint(enemyController.GetNextPoint());
                    newEnemy.tag = gameObject.tag;
                }
                else
                    Destroy(newEnemy);
            }
        }
    }
}
