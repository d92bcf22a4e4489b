using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Xử lí sinh chú chuột opossum dưới cây cuối cấp 2
public class UnderOpossumManage : MonoBehaviour
{
    public static UnderOpossumManage Instance;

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
                Destroy(this.gameObject);
            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Places one opossum far outside the level at start.
        Instantiate(opossumPrefab, new Vector2(-9900, -9900), opossumPrefab.transform.rotation);
    }

    /// <summary>
    /// Called by name from Stomping for BetweenOpossum kills. It waits 5 s and respawns the opossum
    /// where the last one died.
    /// </summary>
    IEnumerator SpawnOpossum(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(5f);
        Instantiate(opossumPrefab, spawnPosition, opossumPrefab.transform.rotation);
    }
}
