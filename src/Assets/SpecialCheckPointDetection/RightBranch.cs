/*
 * On the first collision with an object named Player, asks RightBranchesManager to spawn a
 * replacement here in 3 s, makes the body dynamic after 0.5 s so the branch falls, and destroys it
 * at 0.75 s.
 */
using UnityEngine;

public class RightBranch : MonoBehaviour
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
        // Matches the name, not the tag; count stops repeat spawns.
        if(other.gameObject.name.Equals("Player") && count == 0)
        {
            count++;
            RightBranchesManager.Instance.StartCoroutine("SpawnRightBranches", new Vector2(transform.position.x, transform.position.y));
            Invoke(nameof(DropRightBranch), .5f);
            Destroy(gameObject, .75f);
        }
    }

    private void DropRightBranch()
    {
        rb.isKinematic = false;
    }
}
