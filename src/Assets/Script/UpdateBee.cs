/*
 * Moves a bee up and down between two heights using its Rigidbody2D, turns it to face the player,
 * and passes isKilled to its Animator each frame.
 */
using UnityEngine;

//Xử lí lên xuống của con ong ở cấp 3 phần cuối
public class UpdateBee : MonoBehaviour
{
    public bool isUp = true;
    public float upBorder;
    public float downBorder;
    public float speedUp;
    Rigidbody2D rb;
    PlayerMovement player;
    public bool isKilled;
    Animator animator;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // For example, with downBorder 2, upBorder 6 and speedUp 3, the bee rises at 3 until y
        // reaches 6, then falls at -3 until y is 2 or lower, and repeats.
        if (isUp)
        {
            if (transform.position.y < upBorder)
            {
                rb.velocity = new Vector2(rb.velocity.x, speedUp);
            }
            else
            {
                rb.velocity = new Vector2(rb.velocity.x, -speedUp);
                isUp = false;
            }
        }
        else
        {
            if (transform.position.y > downBorder)
            {
                rb.velocity = new Vector2(rb.velocity.x, -speedUp);
            }
            else
            {
                rb.velocity = new Vector2(rb.velocity.x, speedUp);
                isUp = true;
            }
        }

        // Found by tag each frame; with no Player present, the facing stays as it was.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>();

            if (player.transform.position.x > transform.position.x)
            {
                // An x scale of -8 mirrors the sprite toward a player on the right; when the x
                // values are equal, the current facing is kept.
                transform.localScale = new Vector2(-8f, 8f);
            }
            else if (player.transform.position.x < transform.position.x)
            {
                transform.localScale = new Vector2(8f, 8f);
            }
        }
        animator.SetBool("isKilled", isKilled);
    }
}
