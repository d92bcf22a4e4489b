/*
 * Keeps the first BeeManager as the static Instance, destroying the GameObject of any later copy.
 * It puts one bee prefab at a fixed position on Start and has a coroutine that spawns another at a
 * given spot after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BeeManager : MonoBehaviour
{
    public static BeeManager Instance;
    [SerializeField] private GameObject beePrefabs;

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
        Instantiate(beePrefabs, new Vector2(-4050, -4050), beePrefabs.transform.rotation);
    }

    IEnumerator SpawnBee(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3f);
        Instantiate(beePrefabs, spawnPosition, beePrefabs.transform.rotation);
    }
}
