/*
 * Moves the slug around four named corner objects in the order TopLeftEdge, BottomLeftEdge,
 * BottomRightEdge, TopRightEdge. Each frame it steps toward the current corner; within 1.4 units
 * it turns by that corner's z rotation, snaps 0.97 units past it along the next edge and targets
 * the next corner, wrapping to 0.
 */
using UnityEngine;

public class RollingSlug : MonoBehaviour
{
    private Animator animator;

    public float moveSpeed;
    public GameObject[] corners;
    private int nextCorner;
    private float distanceToCorner;

    public bool isKilled;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // An empty array is filled by name lookup; RollingSlugManage fills it for spawned slugs.
        if(corners.Length == 0)
        {
            corners = new GameObject[4];
            corners[0] = GameObject.Find("TopLeftEdge");
            corners[1] = GameObject.Find("BottomLeftEdge");
            corners[2] = GameObject.Find("BottomRightEdge");
            corners[3] = GameObject.Find("TopRightEdge");

        }
        Move();

        animator.SetBool("isKilled", isKilled);
    }

    private void Move()
    {
        // Distance is measured before moving, so the turn test uses the position from the start of
        // this frame.
        distanceToCorner = Vector2.Distance(transform.position, corners[nextCorner].transform.position);

        transform.position = Vector2.MoveTowards(transform.position, corners[nextCorner].transform.position, moveSpeed * Time.deltaTime);
        if(distanceToCorner < 1.4f)
        {
            ChangeDirection();
        }
    }

    private void ChangeDirection()
    {
        Vector3 newAngles = transform.eulerAngles;
        newAngles.z += corners[nextCorner].transform.eulerAngles.z;
        transform.eulerAngles = newAngles;

        Vector3 newPosition = corners[nextCorner].transform.position;
        // Example: reaching corner 0 puts the slug 0.97 below it, on its way to corner 1.
        switch (nextCorner)
        {
            case 0:
                newPosition.y -= .97f;
                break;
            case 1:
                newPosition.x += .97f;
                break;
            case 2:
                newPosition.y += .97f;
                break;
            case 3:
                newPosition.x -= .97f;
                break;
        }

        transform.position = newPosition;
        ChooseNextCorner();
    }

    private void ChooseNextCorner()
    {
        nextCorner++;
        if(nextCorner == corners.Length)
        {
            nextCorner = 0;
        }
    }
}
