/*
 * Keeps one scene-wide instance that places frog bosses. Start creates one from the prefab at a
 * fixed point. SpawnFrogBoss creates another at a given point 3 seconds after it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FrogBossManager : MonoBehaviour
{
    public static FrogBossManager Instance;

    [SerializeField]
    private GameObject frogbossPrefab;

    /// <summary>
    /// The first instance claims Instance, and a later copy destroys its own GameObject.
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
        Instantiate(frogbossPrefab, new Vector2(-2000f, -9000f), frogbossPrefab.transform.rotation);
    }

    private IEnumerator SpawnFrogBoss(Vector2 spawnPosition)
    {
        // Delay
        yield return new WaitForSeconds(3f);
        // Spawn new frog boss
        Instantiate(frogbossPrefab, spawnPosition, frogbossPrefab.transform.rotation);
    }
}
