/*
 * Keeps one scene-wide instance that places grasshoppers. Start creates five from the prefab at x
 * -1500, with y running from -4500 down to -6500 in steps of 500. SpawnGrass adds another at a
 * given point after an 8-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrassShopperManager : MonoBehaviour
{
    public static GrassShopperManager Instance;

    [SerializeField]
    private GameObject grassshopperPrefab;

    /// <summary>
    /// The first instance to wake claims Instance, and any later copy destroys its own GameObject,
    /// leaving one manager to receive spawn requests.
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

    // Start is called before the first frame update
    void Start()
    {
        Instantiate(grassshopperPrefab, new Vector2(-1500f, -4500f), grassshopperPrefab.transform.rotation);
        Instantiate(grassshopperPrefab, new Vector2(-1500f, -5000f), grassshopperPrefab.transform.rotation);
        Instantiate(grassshopperPrefab, new Vector2(-1500f, -5500f), grassshopperPrefab.transform.rotation);
        Instantiate(grassshopperPrefab, new Vector2(-1500f, -6000f), grassshopperPrefab.transform.rotation);
        Instantiate(grassshopperPrefab, new Vector2(-1500f, -6500f), grassshopperPrefab.transform.rotation);
    }

    private IEnumerator SpawnGrass(Vector2 spawnPosition)
    {
        // Delay
        yield return new WaitForSeconds(8f);
        Instantiate(grassshopperPrefab, spawnPosition, grassshopperPrefab.transform.rotation);
    }
}
