/*
 * Moves a bee up and down between two world heights by setting its Rigidbody2D's vertical
 * velocity, turns it to face the Player-tagged object, and passes isKilled to the Animator each
 * frame.
 */
using UnityEngine;

public class BeeMovement : MonoBehaviour
{
    [SerializeField] private float upBorder;
    [SerializeField] private float downBorder;
    private Rigidbody2D rb;
    private PlayerMovement player;
    /// <summary>
    /// Direction state: true while climbing, flipped only when a border is reached.
    /// </summary>
    public bool isUp = true;
    public float speedUp;
    public Transform upSide, downSide;
    public bool isKilled;
    private Animator animator;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if(isUp)
        {
            // The turn is tested on the upSide and downSide marker transforms, so it happens when
            // a marker, not the body's pivot, crosses upBorder or downBorder.
            if(upSide.transform.position.y < upBorder)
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
            if(downSide.transform.position.y > downBorder)
            {
                rb.velocity = new Vector2(rb.velocity.x, -speedUp);
            }
            else
            {
                rb.velocity = new Vector2(rb.velocity.x, speedUp);
                isUp = true;
            }
        }

        if(GameObject.FindGameObjectWithTag("Player") != null)
        {
            player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>(); 
            if(player.transform.position.x > transform.position.x)
            {
                // A negative x scale mirrors the sprite toward the player; equal x positions leave
                // the scale as it was.
                this.transform.localScale = new Vector2(-8,8);
            }
            else if(player.transform.position.x < transform.position.x)
            {
                this.transform.localScale = new Vector2(8,8);
            }
        }

        animator.SetBool("isKilled", isKilled);
    }
}
