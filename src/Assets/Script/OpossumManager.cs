/*
 * Holds the first instance in the static Instance, places one opossum far out at (-9000, -9000) on
 * start, and spawns another at a given point 5 s after SpawnOpossum begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Xử lí sinh chú chuột opossum
public class OpossumManager : MonoBehaviour
{
    public static OpossumManager Instance;

    [SerializeField]
    private GameObject opossumPrefab;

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
        Instantiate(opossumPrefab, new Vector2(-9000, -9000), opossumPrefab.transform.rotation);
    }

    /// <summary>
    /// Private, so it can be started only from this class or by name, as StartCoroutine(string,
    /// value) does.
    /// </summary>
    IEnumerator SpawnOpossum(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(5f);
        Instantiate(opossumPrefab, spawnPosition, opossumPrefab.transform.rotation);
    }
}
