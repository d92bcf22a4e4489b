/*
 * Keeps the first BlockManager as the static bm and destroys the GameObject of any later copy.
 * Start places three block copies along a diagonal, and the coroutine adds one block at a given
 * spot three seconds after starting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlockManager : MonoBehaviour
{
    public static BlockManager bm;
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
        // Positions step by 500 on each axis: (-1500,1500), (-2000,2000), (-2500,2500).
        Instantiate(blockPrefab, new Vector2(-1500, 1500), blockPrefab.transform.rotation);
        Instantiate(blockPrefab, new Vector2(-2000, 2000), blockPrefab.transform.rotation);
        Instantiate(blockPrefab, new Vector2(-2500, 2500), blockPrefab.transform.rotation);
    }

    IEnumerator SpawnBlock(Vector2 spawnPosition)
    {

        yield return new WaitForSeconds(3f);
        Instantiate(blockPrefab, spawnPosition, blockPrefab.transform.rotation);
    }
}
