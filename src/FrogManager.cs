/*
 * Keeps one scene-wide instance that places frogs from a single prefab. Start creates eleven of
 * them, stepping by -500 on both x and y from (-4000, -4000) to (-9000, -9000). SpawnFrog adds one
 * more at a given point 8 seconds after it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FrogManager : MonoBehaviour
{
    public static FrogManager Instance;

    [SerializeField]
    private GameObject frogPrefab;

    /// <summary>
    /// Only the first instance keeps Instance, and any later one destroys its own GameObject, so
    /// calls through Instance reach a single manager.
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
        Instantiate(frogPrefab, new Vector2(-4000f, -4000f), frogPrefab.transform.rotation);
        Instantiate(frogPrefab, new Vector2(-4500f, -4500f), frogPrefab.transform.rotation);
        Instantiate(frogPrefab, new Vector2(-5000f, -5000f), frogPrefab.transform.rotation);
        Instantiate(frogPrefab, new Vector2(-5500f, -5500f), frogPrefab.transform.rotation);
        Instantiate(frogPrefab, new Vector2(-6000f, -6000f), frogPrefab.transform.rotation);
        Instantiate(frogPrefab, new Vector2(-6500f, -6500f), frogPrefab.transform.rotation);
        Instantiate(frogPrefab, new Vector2(-7000f, -7000f), frogPrefab.transform.rotation);
        Instantiate(frogPrefab, new Vector2(-7500f, -7500f), frogPrefab.transform.rotation);
        Instantiate(frogPrefab, new Vector2(-8000f, -8000f), frogPrefab.transform.rotation);
        Instantiate(frogPrefab, new Vector2(-8500f, -8500f), frogPrefab.transform.rotation);
        Instantiate(frogPrefab, new Vector2(-9000f, -9000f), frogPrefab.transform.rotation);
        
    }

    /// <summary>
    /// The 8-second wait happens inside the coroutine, so the frog appears that long after the
    /// start call. Each call yields exactly one frog.
    /// </summary>
    private IEnumerator SpawnFrog(Vector2 spawnPosition)
    {
        // Delay
        yield return new WaitForSeconds(8f);
        // Spawn new frog
        Instantiate(frogPrefab, spawnPosition, frogPrefab.transform.rotation);
    }
}
