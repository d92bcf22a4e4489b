/*
 * On the first contact by an object named Player, asks BlockManager to respawn a block at this
 * spot. It lets gravity act after 0.2 s by clearing isKinematic, and destroys this block after 1
 * s.
 */
using UnityEngine;

public class FallingBlock : MonoBehaviour
{
    private Rigidbody2D rb;
    private int count;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.name.Equals("Player") && count == 0)
        {
            count++;
            BlockManager.bm.StartCoroutine("SpawnBlock", new Vector2(transform.position.x,transform.position.y));
            Invoke("DropBlock", 0.2f);
            Destroy(gameObject, 1f);
        }
        
    }
    private void DropBlock()
    {
        rb.isKinematic = false;
    }
}
