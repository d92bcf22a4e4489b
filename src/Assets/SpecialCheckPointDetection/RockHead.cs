/*
 * Moves a rock head up and down, taking turns with otherRock: a grounded head starts rising only
 * if the other is not rising. Above upBorder it stops rising and falls at twice its rise speed
 * until it lands or reaches downBorder, and dust plays once per landing.
 */
using UnityEngine;

public class RockHead : MonoBehaviour
{
    [SerializeField]
    private float upBorder;
    [SerializeField]
    private float downBorder;

    public Vector3 colliderOffset;
    public bool onGround;
    public float groundLength = .6f;
    public LayerMask groundLayer;

    public float speedUp;
    private int count;

    public bool isUp;

    private Animator animator;

    public ParticleSystem leftDust;
    public ParticleSystem rightDust;

    public RockHead otherRock;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();

    }

    // Update is called once per frame
    void Update()
    {
        // Grounded if either ray at plus or minus colliderOffset hits groundLayer.
        onGround = Physics2D.Raycast(transform.position + colliderOffset, Vector2.down, groundLength, groundLayer) ||
            Physics2D.Raycast(transform.position - colliderOffset, Vector2.down, groundLength, groundLayer);

        if (transform.position.y > upBorder)
        {
            isUp = false;
            // Resetting count re-arms the landing dust for the next touchdown.
            count = 0;
        }

        if(onGround && count == 0)
        {
            CreateDust();
            count++;
        }

        // If both heads are grounded in the same frame, the one updated first sets isUp and the
        // other sees it and waits.
        if(onGround && !otherRock.isUp)
        {
            isUp = true;

        }

        if(isUp)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + speedUp * 2 * Time.deltaTime);
        }else if(!isUp)
        {
            if(!onGround)
            {
                // Clamps the last step: with y 2, speedUp 1 and a 0.5 s frame the step is 2,
                // giving 0, below a downBorder of 1, so y becomes 1.
                if (transform.position.y - speedUp * 4 * Time.deltaTime > downBorder)
                {
                    transform.position = new Vector2(transform.position.x, transform.position.y - speedUp * 4 * Time.deltaTime);
                }
                else
                {
                    transform.position = new Vector2(transform.position.x, downBorder);
                }
            }
            
        }

        animator.SetBool("isUp", isUp);
        animator.SetBool("onGround", onGround);


    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawLine(transform.position + colliderOffset, transform.position + colliderOffset + Vector3.down * groundLength);
        Gizmos.DrawLine(transform.position - colliderOffset, transform.position - colliderOffset + Vector3.down * groundLength);
    }

    private void CreateDust()
    {
        leftDust.Play();
        rightDust.Play();
    }
}
