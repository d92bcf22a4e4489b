/*
 * Flags the parent Piranha to attack when a Player-tagged collider enters this trigger and clears
 * the flag when it leaves.
 */
using UnityEngine;

public class AttackRange : MonoBehaviour
{
    private Piranha piranha;
    void Start()
    {
        piranha = transform.parent.GetComponent<Piranha>();
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.tag == "Player" && Time.time >= piranha.delay)
        {
            piranha.isAttack = true;
            // Entries before this time are ignored, so re-entering within half a second doesn't
            // re-arm the attack.
            piranha.delay = Time.time + 0.5f;
        }
    }

    private void OnTriggerExit2D(Collider2D other) 
    {
        if (other.gameObject.tag == "Player")
        {
            piranha.isAttack = false;
        }
    }
}
