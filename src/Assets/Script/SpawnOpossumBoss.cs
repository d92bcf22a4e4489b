/*
 * The first time the Player enters this trigger, it starts two delayed opossum spawns at fixed
 * points; count keeps later entries from spawning more.
 */
using UnityEngine;

public class SpawnOpossumBoss : MonoBehaviour
{
    int count = 0;

    //sinh boss opossum
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player" && count == 0)
        {
            ManageOpossumBoss.Instance.StartCoroutine("SpawnOpossumBoss", new Vector2(709.9f, 45.05f));
            ManageOpossumBoss.Instance.StartCoroutine("SpawnOpossumBoss", new Vector2(818.9f, 45.05f));
            count++;
        }
    }
}
