/*
 * Singleton that respawns rolling slugs: SpawnRollingSlug waits 3 seconds, instantiates the prefab
 * at the given position and gives it the four corner objects by name in the order RollingSlug
 * walks them. Start also places one slug at a fixed position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RollingSlugManage : MonoBehaviour
{
    public static RollingSlugManage Instance;

    private RollingSlug rollingSlug;

    [SerializeField]
    private GameObject rollingSlugPrefab;

    private void Awake()
    {
        if(Instance == null)
        {
            Instance = this;
        }else if(Instance != this)
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        Instantiate(rollingSlugPrefab, new Vector2(-8550, -8550), rollingSlugPrefab.transform.rotation);
    }

    IEnumerator SpawnRollingSlug(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3);
        rollingSlug = Instantiate(rollingSlugPrefab, spawnPosition, rollingSlugPrefab.transform.rotation).GetComponent<RollingSlug>();
        // Filling corners here means RollingSlug skips its own lookup for an empty array.
        rollingSlug.corners = new GameObject[4];
        rollingSlug.corners[0] = GameObject.Find("TopLeftEdge");
        rollingSlug.corners[1] = GameObject.Find("BottomLeftEdge");
        rollingSlug.corners[2] = GameObject.Find("BottomRightEdge");
        rollingSlug.corners[3] = GameObject.Find("TopRightEdge");
    }
}
