/*
 * Keeps the first DropTrapManage as the static Instance, places one trap on Start, and respawns a
 * trap at a given position three seconds after DropTrap starts SpawnDropTrap by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DropTrapManage : MonoBehaviour
{
    public static DropTrapManage Instance;
    [SerializeField] private GameObject dropTrapPrefab;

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
        Instantiate(dropTrapPrefab, new Vector2(-1690,-9500), dropTrapPrefab.transform.rotation);
    }

    IEnumerator SpawnDropTrap(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3f);
        Instantiate(dropTrapPrefab, spawnPosition, dropTrapPrefab.transform.rotation);
    }


}
