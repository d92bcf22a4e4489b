using UnityEngine;

public class GemScript : MonoBehaviour
{
    public GameObject player;
    public bool isFeed;
    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // isFeed is copied into the animator every frame. Once set, nothing here clears it.
        animator.SetBool("isFeed", isFeed);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Only objects tagged Player feed the gem.
        if (other.gameObject.tag == "Player")
        {
            isFeed = true;
        }
    }
}
