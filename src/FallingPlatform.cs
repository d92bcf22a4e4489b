/*
 * On the first contact by an object named Player, has PlatformManager start SpawnPlatform at this
 * position. It makes the body dynamic after 0.2 s and destroys the platform after 2 s, and count
 * keeps later hits from repeating this.
 */
using UnityEngine;

public class FallingPlatform : MonoBehaviour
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
            PlatformManager.Instance.StartCoroutine("SpawnPlatform", new Vector2(transform.position.x,transform.position.y));
            
            Invoke("DropPlatform", 0.2f);

            Destroy(gameObject, 2f);

        }
        
    }
    private void DropPlatform()
    {
        rb.isKinematic = false;
    }
}
