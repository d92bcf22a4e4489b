/*
 * Keeps one scene-wide instance that places grasshoppers. Start creates one from the prefab at a
 * fixed point, and SpawnGrass creates another at a given point 5 seconds after it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManageGrasshoppers : MonoBehaviour
{
    public static ManageGrasshoppers Instance;

    [SerializeField]
    private GameObject grassshopperPrefab;

    /// <summary>
    /// A second copy destroys its own GameObject, so Instance stays the first one.
    /// </summary>
    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            if (Instance != this)
            {
                Destroy(gameObject);
            }
        }
    }

    void Start()
    {
        Instantiate(grassshopperPrefab, new Vector2(-1555f, -4555f), grassshopperPrefab.transform.rotation);
    }

    private IEnumerator SpawnGrass(Vector2 spawnPosition)
    {
        // Delay
        yield return new WaitForSeconds(5f);
        Instantiate(grassshopperPrefab, spawnPosition, grassshopperPrefab.transform.rotation);
    }
}
