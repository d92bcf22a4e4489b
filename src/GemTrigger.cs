/*
 * Each time an object tagged Player enters this trigger, OpossumTrigger.Instance runs SpawnOpossum
 * at two fixed points.
 */
using UnityEngine;

public class GemTrigger : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            OpossumTrigger.Instance.StartCoroutine("SpawnOpossum", new Vector2(872.17f, 6.81f));
            OpossumTrigger.Instance.StartCoroutine("SpawnOpossum", new Vector2(855.18f, 6.81f));
        }
    }
}
