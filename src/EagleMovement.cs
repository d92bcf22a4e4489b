/*
 * Moves the eagle up and down between two heights and turns it to face the player each frame. When
 * isUp is set, the body climbs at speedUp until the upSide marker reaches upBorder. Then the
 * velocity reverses and the eagle sinks until the downSide marker drops to downBorder. Horizontal
 * velocity is always kept. Start must cache both bodies before Update uses them, so player has to
 * be assigned.
 */
using UnityEngine;

public class EagleMovement : MonoBehaviour
{
    [SerializeField]
    private float upBorder;
    [SerializeField]
    private float downBorder;
    public bool isUp = true;
    private Rigidbody2D rb;
    private Rigidbody2D playerrb;

    public float speedUp;
    public Transform upSide;
    public Transform downSide;
    public GameObject player;
    public bool isKilled;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        playerrb = player.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isUp)
        {
            if (upSide.transform.position.y < upBorder)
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
            if (downSide.transform.position.y > downBorder)
            {
                rb.velocity = new Vector2(rb.velocity.x, -speedUp);
            }
            else
            {
                rb.velocity = new Vector2(rb.velocity.x, speedUp);
                isUp = true;
            }
        }
        // A negative x scale mirrors the sprite while the player is to the right. Equal x leaves
        // the last scale in place.
        if (playerrb.transform.position.x > transform.position.x)
        {
            this.transform.localScale = new Vector2(-10, 10);
        }
        else if (playerrb.transform.position.x < transform.position.x)
        {
            this.transform.localScale = new Vector2(10, 10);
        }
    }
}
