/*
 * Holds the first instance in the static Instance, places one platform far out at (-3000, 3000) on
 * start, and spawns another at a given point 3 s after SpawnPlatform is started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Xử lí sinh lại nền rơi (FallingPlatform, Brick)
public class PlatformManager : MonoBehaviour
{
    public static PlatformManager Instance;

    [SerializeField]
    private GameObject platformPrefab;

    /// <summary>
    /// Any later instance destroys its own GameObject, leaving Instance on the first.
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
        Instantiate(platformPrefab, new Vector2(-3000, 3000), platformPrefab.transform.rotation);
    }

    IEnumerator SpawnPlatform(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3f);
        Instantiate(platformPrefab, spawnPosition, platformPrefab.transform.rotation);
    }
}
