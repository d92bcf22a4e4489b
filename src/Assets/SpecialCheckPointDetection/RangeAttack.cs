/*
 * Sets the FinalBoss attack flag while an object tagged Player is inside this trigger and clears
 * it when the player leaves.
 */
using UnityEngine;

public class RangeAttack : MonoBehaviour
{
    private FinalBoss finalBoss;

    // Start is called before the first frame update
    void Start()
    {
        // The boss is found by tag once, so it must exist when this starts.
        finalBoss = GameObject.FindGameObjectWithTag("FinalBoss").GetComponent<FinalBoss>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag.Equals("Player"))
        {
            finalBoss.attack = true;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            finalBoss.attack = false;
        }
    }
}
