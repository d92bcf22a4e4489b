/*
 * Sets isFeed once a Player-tagged collider enters its trigger and passes it to the Animator each
 * frame; nothing here resets it.
 */
using UnityEngine;

public class Cherry : MonoBehaviour
{
    public GameObject player;
    public bool isFeed;
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();   
    }

    void Update()
    {
        animator.SetBool("isFeed", isFeed);
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.tag == "Player")
        {
            isFeed = true;
        }    
    }
}
