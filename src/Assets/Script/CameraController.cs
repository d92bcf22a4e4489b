/*
 * Moves the camera toward the player once the player leaves a dead zone derived from the view
 * size, at a speed that keeps up with the player's Rigidbody2D. While isTrigger is set it is
 * parented to the FinalBoss object instead. calculateThreshold gives the dead zone used by
 * FixedUpdate and the gizmo.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    private PlayerMovement player;
    private GameObject boss;
    public Vector2 offset;
    public float offsetSmoothing;
    private Vector2 threshold;
    private Rigidbody2D rb;
    public bool isTrigger;
    private float moveSpeed;

    // Start is called before the first frame update
    void Start()
    {
        threshold = calculateThreshold();
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>();
        boss = GameObject.FindGameObjectWithTag("FinalBoss");
        rb = player.GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate() 
    {
        if(!isTrigger)
        {
            transform.parent = null;
            Vector2 follow = player.transform.position;
            // Each distance is between points on one axis, so it is the absolute x or y gap;
            // Mathf.Abs below leaves it unchanged.
            float xdifference = Vector2.Distance(Vector2.right * transform.position.x, Vector2.right * follow.x);
            float ydifference = Vector2.Distance(Vector2.up * transform.position.y, Vector2.up * follow.y);
            Vector3 newPos = transform.position;
            if(Mathf.Abs(xdifference) >= threshold.x)
            {
                newPos.x = follow.x;
            }
            if(Mathf.Abs(ydifference) >= threshold.y)
            {
                newPos.y = follow.y;
            }
            // Example: offsetSmoothing 5 and player speed 8 give a step of 8 units per second; a
            // player at speed 3 still gets 5.
            if(rb.velocity.magnitude > offsetSmoothing)
            {
                moveSpeed = rb.velocity.magnitude;
            }
            else
            {
                moveSpeed = offsetSmoothing;
            }
            transform.position = Vector3.MoveTowards(transform.position, newPos, moveSpeed * Time.deltaTime);
        }
        else
        {
            transform.SetParent(boss.transform);
        }
    }
    private Vector3 calculateThreshold()
    {
        Rect aspect = Camera.main.pixelRect;
        // Half-extents of the orthographic view: with size 5 on a 1920x1080 screen this is about
        // (8.89, 5) before offset is subtracted.
        Vector2 t = new Vector2(Camera.main.orthographicSize * aspect.width/aspect.height, Camera.main.orthographicSize);
        t.x -= offset.x;
        t.y -= offset.y;
        return t;
    }

    private void OnDrawGizmos() 
    {
        Gizmos.color = Color.blue;
        Vector2 border = calculateThreshold();
        Gizmos.DrawWireCube(transform.position, new Vector3(border.x * 2, border.y * 2, 1));
    }
}
