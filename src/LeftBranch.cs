/*
 * On the first contact by an object named Player, asks LeftBranchManager to respawn a branch at
 * this spot. It makes the body dynamic after 0.5 s and destroys this branch after 0.75 s.
 */
using UnityEngine;

public class LeftBranch : MonoBehaviour
{
    private Rigidbody2D rb;
    private int count;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name.Equals("Player") && count == 0)
        {
            count++;
            LeftBranchManager.Instance.StartCoroutine("SpawnLeftBranches", new Vector2(transform.position.x,transform.position.y));
            Invoke("DropLeftBranch", 0.5f);
            Destroy(gameObject, 0.75f);
        }
        
    }
    private void DropLeftBranch()
    {
        rb.isKinematic = false;
    }
}
