using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Xử lí sinh vật chắn đường khi đánh boss cuối (BlockObject)
public class ObjectManager : MonoBehaviour
{
    public static ObjectManager Instance;

    [SerializeField]
    private GameObject objectPrefab;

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
        Instantiate(objectPrefab, new Vector2(-9600, 9600), objectPrefab.transform.rotation);
    }

    IEnumerator SpawnObject(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(1f);
        Instantiate(objectPrefab, spawnPosition, objectPrefab.transform.rotation);
    }
}
