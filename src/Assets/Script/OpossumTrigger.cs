using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Xử lí thả chuột opossum từ trên xuống khi ăn gem (GemTrigger)
public class OpossumTrigger : MonoBehaviour
{
    public static OpossumTrigger Instance;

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
        Instantiate(opossumPrefab, new Vector2(-9700, -9700), opossumPrefab.transform.rotation);
    }

    IEnumerator SpawnOpossum(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3f);
        Instantiate(opossumPrefab, spawnPosition, opossumPrefab.transform.rotation);
    }
}
