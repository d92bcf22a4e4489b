/*
 * Moves a grasshopper back and forth between leftBorder and rightBorder in hops. Move checks
 * sideDetection against the border in the facing direction. Inside that border it faces the sprite
 * that way with a ±6 x scale and, if grounded, gives the body a diagonal velocity. Past the border
 * it flips facing and stops the body. Update turns isJumping into isFalling once vertical speed
 * drops below 0.1 and clears isFalling on landing, but only until isKilled reaches the animator.
 */
using UnityEngine;

public class GrassShopper : MonoBehaviour
{
    [SerializeField]
    private float leftBorder;
    [SerializeField]
    private float rightBorder;
    public float jumpLength;
    public float jumpHigh;
    private Collider2D cd;
    [SerializeField]
    public LayerMask ground;
    private Rigidbody2D rb;
    private Animator animator;
    public bool facingLeft = true;
    public bool isKilled;
    public Transform sideDetection;
    // Start is called before the first frame update
    void Start()
    {
        cd = GetComponent<Collider2D>();
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!animator.GetBool("isKilled"))
        {
            if (animator.GetBool("isJumping") && rb.velocity.y < 0.1f)
            {
                animator.SetBool("isFalling", true);
                animator.SetBool("isJumping", false);
            }
            if (cd.IsTouchingLayers(ground) && animator.GetBool("isFalling"))
            {
                animator.SetBool("isFalling", false);
            }
        }    
        animator.SetBool("isKilled", isKilled);   
    }

    private void Move()
    {
        if (facingLeft)
        {
            if (sideDetection.position.x > leftBorder)
            {
                if (transform.localScale.x != 6)
                {
                    transform.localScale = new Vector3(6, 6);
                }
                if (cd.IsTouchingLayers(ground))
                {
                    // For example, jumpLength 3 and jumpHigh 5 give a velocity of (-3, 5).
                    rb.velocity = new Vector2(-jumpLength, jumpHigh);
                    animator.SetBool("isJumping", true);
                }
            }
            else
            {
                // At the border the hop is cut off by zeroing velocity, and the next Move call
                // then hops the other way.
                facingLeft = false;
                rb.velocity = new Vector2(0, 0);
            }
        }
        else
        {
            if (sideDetection.position.x < rightBorder)
            {
                if (transform.localScale.x != -6)
                {
                    transform.localScale = new Vector3(-6, 6);
                }
                if (cd.IsTouchingLayers(ground))
                {
                    rb.velocity = new Vector2(jumpLength, jumpHigh);
                    animator.SetBool("isJumping", true);
                }
            }
            else
            {
                facingLeft = true;
                rb.velocity = new Vector2(0, 0);
            }
        }
        
    }
}
