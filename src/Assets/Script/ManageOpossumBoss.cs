/*
 * Keeps its first instance in the static Instance, places one boss from the prefab far out at
 * (-9800, -9800) as the scene starts, and can place another at a chosen point 3 s after
 * SpawnOpossumBoss is started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Xử lí sinh boss opossum
public class ManageOpossumBoss : MonoBehaviour
{
    public static ManageOpossumBoss Instance;

    [SerializeField]
    private GameObject opossumBossPrefab;

    /// <summary>
    /// Any later instance destroys its own GameObject.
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
        Instantiate(opossumBossPrefab, new Vector2(-9800, -9800), opossumBossPrefab.transform.rotation);
    }

    IEnumerator SpawnOpossumBoss(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3f);
        Instantiate(opossumBossPrefab, spawnPosition, opossumBossPrefab.transform.rotation);
    }
}
