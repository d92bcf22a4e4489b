/*
 * Moves a slug clockwise around four corner objects, snapping and rotating it at each corner so it
 * travels along the edges, and passes isKilled to its Animator each frame.
 */
using UnityEngine;

//Xử lí cho sên bao quanh boss đầu tiên
public class SurroundSlug : MonoBehaviour
{
    Animator animator;

    public float moveSpeed;
    public GameObject[] corners;
    /// <summary>
    /// Starts at 1, so the first target is the second corner.
    /// </summary>
    private int nextCorner = 1;
    private float distanceToCorner;
    public bool isKilled;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        // When no corners are assigned, they are found by name in the order TopLeft, TopRight,
        // BottomRight, BottomLeft; the offsets in ChangeDirection rely on that order.
        if (corners.Length == 0)
        {
            corners = new GameObject[]{GameObject.Find("TopLeftCorner"), GameObject.Find("TopRightCorner"),
            GameObject.Find("BottomRightCorner"), GameObject.Find("BottomLeftCorner")};           
        }
        Move();

        animator.SetBool("isKilled", isKilled);
    }

    void Move()
    {
        // Distance is measured before the step; once within 1.4 units of the target, the slug
        // turns.
        distanceToCorner = Vector2.Distance(transform.position, corners[nextCorner].transform.position);
        transform.position = Vector2.MoveTowards(transform.position, corners[nextCorner].transform.position, moveSpeed * Time.deltaTime);

        if (distanceToCorner < 1.4f)
        {
            ChangeDirection();
        }
    }
    void ChangeDirection()
    {
        Vector3 rotationUpdate = transform.eulerAngles;

        // Adds the corner's own z rotation to the slug's, so each corner object sets the turn
        // angle.
        rotationUpdate.z += corners[nextCorner].transform.eulerAngles.z;

        transform.eulerAngles = rotationUpdate;

        Vector3 changeEnemyPosition = corners[nextCorner].transform.position;
        // Places the slug 0.97 units along the next edge. For example, reaching TopRight at (10,
        // 5) puts it at (10, 4.03), heading down toward BottomRight.
        switch (nextCorner)
        {
            case 0:
                changeEnemyPosition.x += 0.97f;
                break;
            case 1:
                changeEnemyPosition.y -= 0.97f;
                break;
            case 2:
                changeEnemyPosition.x -= 0.97f;
                break;
            case 3:
                changeEnemyPosition.y += 0.97f;
                break;
        }

        transform.position = changeEnemyPosition;

        ChooseNextCorner();
    }

    void ChooseNextCorner()
    {
        nextCorner++;
        // Wraps from the last corner back to index 0.
        if (nextCorner == corners.Length)
        {
            nextCorner = 0;
        }
    }
}
