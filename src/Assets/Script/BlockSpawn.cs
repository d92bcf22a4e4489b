/*
 * Keeps the first BlockSpawn as the static bm and destroys any later one's GameObject. Start
 * places nine block prefab copies, and the coroutine spawns one block at the position it is given
 * five seconds after it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlockSpawn : MonoBehaviour
{
    public static BlockSpawn bm;
    [SerializeField] private GameObject blockPrefab;

    private void Awake()
    {
        if(bm == null)
        {
            bm = this;
        }
        else if (bm != this)
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        // Each call moves 500 further along the line y = -x, from (-1500,1500) to (-5500,5500).
        Instantiate(blockPrefab, new Vector2(-1500, 1500), blockPrefab.transform.rotation);
        Instantiate(blockPrefab, new Vector2(-2000, 2000), blockPrefab.transform.rotation);
        Instantiate(blockPrefab, new Vector2(-2500, 2500), blockPrefab.transform.rotation);
        Instantiate(blockPrefab, new Vector2(-3000, 3000), blockPrefab.transform.rotation);
        Instantiate(blockPrefab, new Vector2(-3500, 3500), blockPrefab.transform.rotation);
        Instantiate(blockPrefab, new Vector2(-4000, 4000), blockPrefab.transform.rotation);
        Instantiate(blockPrefab, new Vector2(-4500, 4500), blockPrefab.transform.rotation);
        Instantiate(blockPrefab, new Vector2(-5000, 5000), blockPrefab.transform.rotation);
        Instantiate(blockPrefab, new Vector2(-5500, 5500), blockPrefab.transform.rotation);
    }

    IEnumerator SpawnBlock(Vector2 spawnPosition)
    {

        // The wait here is five seconds, versus three in the other spawners.
        yield return new WaitForSeconds(5f);
        Instantiate(blockPrefab, spawnPosition, blockPrefab.transform.rotation);
    }
}
