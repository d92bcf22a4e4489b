/*
 * Shows the sign object when any collider enters this trigger and hides it when any collider
 * leaves.
 */
using UnityEngine;

public class InstructionSign : MonoBehaviour
{
    public GameObject sign;

    private void OnTriggerEnter2D(Collider2D other)
    {
        sign.SetActive(true);
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        sign.SetActive(false);
    }
}
