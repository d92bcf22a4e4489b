/*
 * On the Player's first entry, asks RockSpikeManager to spawn one rock spike at a fixed point;
 * count blocks repeats.
 */
using UnityEngine;

public class SpawnRockSpike : MonoBehaviour
{
    int count = 0;

    //Sinh cây xương rồng
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" && count == 0)
        {
            RockSpikeManager.Instance.StartCoroutine("SpawnRockSpike", new Vector2(1457.99f, -19.8f));
            count++;
        }
    }
}
