/*
 * When the player enters this child trigger, makes the parent DropTrap show dust, set isDrop and,
 * 0.05 s later, turn its body dynamic so it falls.
 */
using UnityEngine;

public class DropTrigger : MonoBehaviour
{
    private DropTrap dropTrap;
    void Start()
    {
        dropTrap = transform.parent.gameObject.GetComponent<DropTrap>();
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.tag == "Player") 
        {
            dropTrap.CreateDust();
            dropTrap.isDrop = true;
            Invoke("Drop", .05f);
        }
    }

    private void Drop()
    {
        dropTrap.rb.isKinematic = false;
    }
}
