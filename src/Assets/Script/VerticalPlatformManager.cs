/*
 * Keeps one platform manager and places one FinalPlatform at a fixed point at start. Two seconds
 * after SpawnPlatforms is started by name, it creates another at the given position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VerticalPlatformManager : MonoBehaviour
{
    public static VerticalPlatformManager Instance;

    [SerializeField]
    private FinalPlatform platformPrefabs;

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
                Destroy(this.gameObject);
            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Instantiate on the component clones its whole GameObject and returns the copy's
        // component.
        Instantiate(platformPrefabs, new Vector2(-4555, -4050), platformPrefabs.transform.rotation);
    }

    IEnumerator SpawnPlatforms(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(2f);
        Instantiate(platformPrefabs, spawnPosition, platformPrefabs.transform.rotation);
    }
}
