using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bgSpawnerScript : MonoBehaviour
{
    #region TIMER VARIABLES
    [SerializeField]
    private float spawnDelay;
    [SerializeField]
    public float minTime = 0.1f;
    [SerializeField]
    public float maxTime = 1f;
    private float time;
    private float spawnTime;
    private int lastIndex;
    public float spawnerStartDelay = 1;
    #endregion
    public GameObject bgRocketPrefab; //variable for prefab rocket
    public bool isSpawning;
    //array to store spawnpoints for the bg spawner
    private GameObject[] bgSpawnPoints;
    private GameObject currentPoint;
    private int index;

    void Start()
    {
        isSpawning = false;
        StartCoroutine("startWait");
        bgSpawnPoints = GameObject.FindGameObjectsWithTag("bgSpawnpoint"); //storing into array
        pickRandomSpawn();
        //initialize timer
        time = minTime;
    }
    private void pickRandomSpawn()      //avoids calling the same spawnpoint twice in a row
    {
        index = Random.Range(0, bgSpawnPoints.Length);

        // Reuses a different point when the random index repeats.
        if (index != lastIndex)
        {
            currentPoint = bgSpawnPoints[index];
            lastIndex = index;
        }
        else if (index == lastIndex)
        {
            if (index > 3)
            {
                // On a repeat, index above 3 picks only lower points, otherwise only higher ones.
                lastIndex = Random.Range(0, index);
            }
            else
            {
                lastIndex = Random.Range(index + 1, bgSpawnPoints.Length);
            }
            currentPoint = bgSpawnPoints[lastIndex];
        }
    }
    //updated on a fixed framerate for consistent spawning
    void FixedUpdate()
    {
        if (isSpawning == true)
        {
            time += Time.deltaTime; //build time up
            // spawnTime starts at 0, so the first rocket spawns as soon as spawning begins.
            if (time >= spawnTime)
            {
                spawnRock(currentPoint.transform.position);

                pickRandomSpawn();
                setRandomTime();
            }
        }

    }
    void spawnRock(Vector3 newTransform)
    {
        // The timer resets only on a spawn, so the next wait counts from that rocket.
        time = 0;
        simplePool.Spawn(bgRocketPrefab, newTransform, bgRocketPrefab.transform.rotation);
    }
    void setRandomTime()
    {
        // Float overload, so the delay lies between minTime and maxTime inclusive.
        spawnTime = Random.Range(minTime, maxTime);
    }
    IEnumerator startWait()
    {
        yield return new WaitForSeconds(spawnerStartDelay);
        isSpawning = true;
    }
}
