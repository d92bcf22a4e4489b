/*
 * Keeps one instance as a singleton and respawns branches: SpawnRightBranches, started by name
 * from RightBranch, waits 3 seconds and then instantiates the prefab at the given position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RightBranchesManager : MonoBehaviour
{
    public static RightBranchesManager Instance;

    [SerializeField]
    private GameObject rightBranchesPrefab;

    private void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }else if(Instance != this)
        {
            // A second manager destroys its whole GameObject.
            Destroy(gameObject);
        }
    }
    void Start()
    {
        Instantiate(rightBranchesPrefab, new Vector2(-1650, 1650), rightBranchesPrefab.transform.rotation);
    }

    IEnumerator SpawnRightBranches(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3);
        Instantiate(rightBranchesPrefab, spawnPosition, rightBranchesPrefab.transform.rotation);
    }
}
