/*
 * Keeps the first BeesRangeManage as the static Instance, destroying the GameObject of any later
 * one. Start places one prefab copy at a fixed position, and the coroutine places another at the
 * given position three seconds after it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BeesRangeManage : MonoBehaviour
{
    public static BeesRangeManage Instance;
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
        Instantiate(beePrefabs, new Vector2(-4055, -4055), beePrefabs.transform.rotation);
    }

    IEnumerator SpawnRangeBee(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3f);
        Instantiate(beePrefabs, spawnPosition, beePrefabs.transform.rotation);
    }
}
