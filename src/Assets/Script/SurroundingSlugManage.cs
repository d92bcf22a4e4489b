/*
 * Keeps one manager that places one surrounding slug at start. Three seconds after
 * SpawnSurroundingSlug is started by name, it recreates a slug at the given point and assigns its
 * four corners by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Xử lí sinh con sên bao quanh
public class SurroundingSlugManage : MonoBehaviour
{
    public static SurroundingSlugManage Instance;

    private SurroundSlug surroundingSlug;

    [SerializeField]
    private GameObject surroundingSlugPrefab;

    /// <summary>
    /// The first instance claims Instance, and later copies destroy their GameObject.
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
                Destroy(this.gameObject);
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Instantiate(surroundingSlugPrefab, new Vector2(-8550, -8550), surroundingSlugPrefab.transform.rotation);
    }

    IEnumerator SpawnSurroundingSlug(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3f);
        // This field holds only the most recently spawned slug and is overwritten on each respawn.
        surroundingSlug = Instantiate(surroundingSlugPrefab, spawnPosition, surroundingSlugPrefab.transform.rotation).GetComponent<SurroundSlug>();
        // Same corner order as SurroundSlug's fallback, so its offset switch lines up with each
        // corner.
        surroundingSlug.corners = new GameObject[] { GameObject.Find("TopLeftCorner"), GameObject.Find("TopRightCorner"),
            GameObject.Find("BottomRightCorner"), GameObject.Find("BottomLeftCorner") };
    }
}
