/*
 * Keeps one scene-wide SlugManager reachable through Instance and places six slugs at start.
 * Stomping starts SpawnSlug by name with a killed slug's position, and the slug is recreated there
 * five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlugManager : MonoBehaviour
{
    public static SlugManager Instance;

    [SerializeField]
    private GameObject slugPrefab;

    /// <summary>
    /// The first instance to wake claims Instance, and any later copy destroys its whole
    /// GameObject, so Instance refers to one manager.
    /// </summary>
    private void Awake()
    {
        if(Instance == null)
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
        // Six slugs at fixed points, 500 units apart on y, from -4000 down to -6500.
        Instantiate(slugPrefab, new Vector2(-1000, -4000), slugPrefab.transform.rotation);
        Instantiate(slugPrefab, new Vector2(-1000, -4500), slugPrefab.transform.rotation);
        Instantiate(slugPrefab, new Vector2(-1000, -5000), slugPrefab.transform.rotation);
        Instantiate(slugPrefab, new Vector2(-1000, -5500), slugPrefab.transform.rotation);
        Instantiate(slugPrefab, new Vector2(-1000, -6000), slugPrefab.transform.rotation);
        Instantiate(slugPrefab, new Vector2(-1000, -6500), slugPrefab.transform.rotation);
    }

    /// <summary>
    /// This method is private, so it is reached only through StartCoroutine("SpawnSlug", position),
    /// and that string must match this name.
    /// </summary>
    IEnumerator SpawnSlug(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(5f);
        Instantiate(slugPrefab, spawnPosition, slugPrefab.transform.rotation);
    }

}
