/*
 * Drives a frog enemy that hops, turns at ledges and stops acting once dead. Update keeps the
 * isJump and isFall animator flags in step with the body's vertical speed and ground contact. It
 * moves the frog along its facing only while airborne, and flips it when a downward ray from
 * groundDetection finds nothing within distance. Jump starts a hop with a dust burst, but only
 * while the collider touches groundLayer.
 */
using UnityEngine;

public class FrogBoss : MonoBehaviour
{
    public float speed;
    public Transform groundDetection;
    public float distance;
    public LayerMask groundLayer;
    private Rigidbody2D rb;
    private bool movingLeft = true;
    private Collider2D coli;
    public float jumpHigh;
    public bool isDie;
    private Animator animator;
    public ParticleSystem dust;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        coli = GetComponent<Collider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // The isDie check reads the value set at the end of the previous frame, because isDie is
        // copied in only after this block.
        if (!animator.GetBool("isDie"))
        {
            if (animator.GetBool("isJump") && rb.velocity.y < 0.1f)
            {
                animator.SetBool("isFall", true);
                animator.SetBool("isJump", false);
            }
            if (coli.IsTouchingLayers(groundLayer) && animator.GetBool("isFall"))
            {
                animator.SetBool("isFall", false);
            } 
            if (!coli.IsTouchingLayers(groundLayer))
            {
                // Translate works in local axes, so after the 180° turn about y, Vector2.left
                // carries the frog the other way.
                transform.Translate(Vector2.left * speed * Time.deltaTime);
            }
            if (!Physics2D.Raycast(groundDetection.position, Vector2.down, distance).collider)
            {
                if (movingLeft == true)
                {
                    transform.eulerAngles = new Vector3(0, -180, 0);
                    movingLeft = false;
                }
                else
                {
                    transform.eulerAngles = new Vector3(0, 0, 0);
                    movingLeft = true;
                }

            }        
        }
        animator.SetBool("isDie", isDie);
    }
    private void Jump()
    {
        if (coli.IsTouchingLayers(groundLayer))
        {
            CreateDust();
            rb.velocity = new Vector2(rb.velocity.x, jumpHigh);
            animator.SetBool("isJump", true);
        }
    }
    private void CreateDust()
    {
        dust.Play();
    }
}
