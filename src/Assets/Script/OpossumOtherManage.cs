using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Xử lí sinh chú chuột opossum khi leo lên boss cuối
public class OpossumOtherManage : MonoBehaviour
{
    public static OpossumOtherManage Instance;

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
        Instantiate(opossumPrefab, new Vector2(-9500, -9500), opossumPrefab.transform.rotation);
    }

    IEnumerator SpawnOpossum(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(5f);
        Instantiate(opossumPrefab, spawnPosition, opossumPrefab.transform.rotation);
    }
}
