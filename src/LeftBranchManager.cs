/*
 * Keeps one scene-wide instance that places branches from a prefab. Start creates one at a fixed
 * point. SpawnLeftBranches adds one at a given point 3 seconds after it starts, which LeftBranch
 * requests on its first Player contact.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeftBranchManager : MonoBehaviour
{
    public static LeftBranchManager Instance;

    [SerializeField]
    private GameObject leftBranchesPrefab;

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
    void Start()
    {
        Instantiate(leftBranchesPrefab, new Vector2(-1550f, 1550f), leftBranchesPrefab.transform.rotation);
    }

    private IEnumerator SpawnLeftBranches(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3f);
        Instantiate(leftBranchesPrefab, spawnPosition, leftBranchesPrefab.transform.rotation);
    }
}
