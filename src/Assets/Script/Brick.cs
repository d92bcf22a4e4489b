/*
 * On the first collision with an object named Cat, starts PlatformManager's SpawnPlatform
 * coroutine with this position, lets the brick fall after half a second and destroys it after two.
 */
using UnityEngine;

public class Brick : MonoBehaviour
{
    private Rigidbody2D rb;
    private int count;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    private void OnCollisionEnter2D(Collision2D col) 
    {
        if(col.gameObject.name.Equals("Cat") && count == 0)
        {
            count++;
            PlatformManager.Instance.StartCoroutine("SpawnPlatform", new Vector2(transform.position.x, transform.position.y));
            Invoke("DropPlatform", 0.5f);
            Destroy(gameObject, 2f);
        }
    }

    private void DropPlatform()
    {
        rb.isKinematic = false;
    }
}
