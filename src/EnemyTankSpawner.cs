/*
 * Reads this spawner's wave script from the stage controller and plays it back over time at the
 * spawner's position. The script is a string of two-character steps: a digit giving the seconds to
 * wait, then a letter choosing the enemy prefab. The letter 'n' is a pause that spawns nothing.
 * Start reports the expected enemy total to the stage controller before the first step runs, and
 * each real spawn is then reported one at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class EnemyTankSpawner : MonoBehaviour {
    public GameObject enemyTankPrefab;
    public GameObject enemyHelicpoter1Prefab;
    public GameObject enemyTank2Prefab;
    public GameObject enemyAirCraft1;
    public GameObject enemySoldier;
    public GameObject hugeEnemyTankPrefab;
    [SerializeField] private GameObject wHugTankPrefab;
    [SerializeField] private GameObject wWHugTankPrefab;
    [SerializeField]private GameObject fighter;
    public GameObject startPoint;
    public string tagName = "enemy_point_follow";
    /// <summary>
    /// Index passed to StageController.GetFlowEnemy to pick which wave script this spawner plays.
    /// </summary>
    public int myNumber;

    private string flow;

    private int i_current;

    private int enemyCount;

    private StageController stageController;

    // Use this for initialization
    void Start () {
        stageController = FindObjectOfType<StageController>();
        i_current = 0;
        // flow must hold at least one step and have an even length, since spawn reads
        // flow[i_current + 1] for every step.
        flow = stageController.GetFlowEnemy(myNumber);
        enemyCount = GetCountEnemy(flow);
        stageController.setNumberOfEnemy(enemyCount);
        StartCoroutine(spawn());
	}
    /// <summary>
    /// Converts one digit character to its value, e.g. '3' gives 3 seconds. A non-digit is logged
    /// but still returns its code minus 48.
    /// </summary>
    float parseWait (char ch)
    {
        byte b = (byte)ch;
        if (b >= 48 && b <= 57)
            return Convert.ToByte(ch) - 48;
        else
            Debug.Log("Error Parsing");
        return Convert.ToByte(ch) - 48;
    }
    /// <summary>
    /// Runs one step, then starts a new coroutine for the next one. For example, flow "3t0n5H"
    /// waits 3 s and spawns a tank, waits 0 s and spawns nothing, then waits 5 s and spawns a huge
    /// tank.
    /// </summary>
    IEnumerator spawn ()
    {
        yield return new WaitForSeconds(parseWait(flow[i_current]));

        GameObject enemy;
        switch (flow[i_current + 1])
        {
            case 't':
                enemy = Instantiate(enemyTankPrefab, transform.position, Quaternion.identity);
                break;
            case 'h':
                enemy = Instantiate(enemyHelicpoter1Prefab, transform.position, Quaternion.identity);
                break;
            case 'T':
                enemy = Instantiate(enemyTank2Prefab, transform.position, Quaternion.identity);
                break;
            case 'a':
                enemy = Instantiate(enemyAirCraft1, transform.position, Quaternion.identity);
                break;
            case 's':
                enemy = Instantiate(enemySoldier, transform.position, Quaternion.identity);
                break;
            case 'H':
                enemy = Instantiate(hugeEnemyTankPrefab, transform.position, Quaternion.identity);
                break;
            case 'w':
                enemy = Instantiate(wHugTankPrefab, transform.position, Quaternion.identity);
                break;
            case 'W':
                enemy = Instantiate(wWHugTankPrefab, transform.position, Quaternion.identity);
                break;
            case 'f':
                enemy = Instantiate(fighter, transform.position, Quaternion.identity);
                break;
            case 'n':
                enemy = null;
                break;
            default:
                enemy = null;
                Debug.Log("Error Parsing");
                break;
        }
        if (enemy != null)
        {
            // Road points match this tag when steering the enemy.
            enemy.GetComponent<EnemyController>().SetStartPoint(startPoint);
            enemy.tag = tagName;

            stageController.SpawnedOneEnemy();
        }

        i_current += 2;
        if (i_current < flow.Length)
        {
            StartCoroutine(spawn());
        }
    }

    int GetCountEnemy(string s)
    {
        int count = 0;
        for (int i=0;i< s.Length; i++)
        {
            if (stageController.enemyAbrivation.Contains(s[i].ToString()))
            {
                count++;
            }
        }
        return count;
    }
}
