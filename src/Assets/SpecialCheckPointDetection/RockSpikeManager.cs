/*
 * Singleton that respawns rock spikes: SpawnRockSpike waits 3 seconds, instantiates the prefab at
 * the given position and parents it to the serialized grid; Start also places one at a fixed
 * position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RockSpikeManager : MonoBehaviour
{
    public static RockSpikeManager Instance;

    private GameObject rockSpike;

    [SerializeField]
    private Grid grid;

    [SerializeField]
    private GameObject rockSpikePrefab;

    private void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }else if(Instance != this)
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        Instantiate(rockSpikePrefab, new Vector2(-1800, -4800), rockSpikePrefab.transform.rotation);
    }

    IEnumerator SpawnRockSpike(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3);
        // rockSpike holds only the latest spawn.
        rockSpike = Instantiate(rockSpikePrefab, spawnPosition, rockSpikePrefab.transform.rotation);
        rockSpike.transform.SetParent(grid.transform);
    }

}
