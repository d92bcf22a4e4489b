/*
 * Keeps the first BeeHigherManager to run Awake as the static Instance and destroys the GameObject
 * of any later copy. On Start it places one prefab copy at a fixed position, and its coroutine
 * spawns another copy at a given position three seconds after being started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BeeHigherManager : MonoBehaviour
{
    public static BeeHigherManager Instance;
    [SerializeField] private GameObject beeHigherPrefabs;

    private void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }
    private void Start()
    {
        Instantiate(beeHigherPrefabs, new Vector2(-4055,-4055), beeHigherPrefabs.transform.rotation);
    }

    IEnumerator SpawnBeeHigher(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3f);
        Instantiate(beeHigherPrefabs, spawnPosition, beeHigherPrefabs.transform.rotation);
    }
}
