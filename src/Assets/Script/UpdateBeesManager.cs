/*
 * Keeps one bee manager and places one bee at start. setParameters queues a killed bee's movement
 * values. Three seconds after SpawnUpBees is started, a new bee is made and takes the oldest
 * queued values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//Xử lí sinh ong ở cấp 3
public class UpdateBeesManager : MonoBehaviour
{
    public static UpdateBeesManager Instance;
    List<float[]> statsBee = new List<float[]>();

    UpdateBee upBee;

    [SerializeField]
    private UpdateBee beePrefabs;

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
        Instantiate(beePrefabs, new Vector2(-4555, -4050), beePrefabs.transform.rotation);
    }

    IEnumerator SpawnUpBees(Vector2 spawnPosition)
    {
        yield return new WaitForSeconds(3f);
        upBee = Instantiate(beePrefabs, spawnPosition, beePrefabs.transform.rotation);

        setNewBee(upBee);
    }

    public void setParameters(float speed, float up, float down)
    {
        // Stored as up, down, speed, although the parameters arrive as speed, up, down.
        statsBee.Add(new float[] { up, down, speed });
    }

    private void setNewBee(UpdateBee bee)
    {
        bee.upBorder = statsBee[0][0];
        bee.downBorder = statsBee[0][1];
        bee.speedUp = statsBee[0][2];

        // Removing the used entry keeps the queue first in, first out; if nothing is queued, the
        // index read above throws.
        statsBee.RemoveAt(0);
    }
}
