/*
 * Moves the object up and down between two heights at a speed scaled by frame time. Each frame
 * Update first flips isUp when a border is passed, then steps in that direction.
 */
using UnityEngine;

public class VerticalSaw : MonoBehaviour
{
    [SerializeField]
    private float upBorder;
    [SerializeField]
    private float downBorder;

    public float speedUp;
    public bool isUp = true;

    void Start()
    {
        
    }

    void Update()
    {
        // The check runs before the step, so the saw can pass a border by up to one step before it
        // turns. For example, speedUp 2 at 0.02 s per frame gives at most 0.04 units.
        if(transform.position.y > upBorder)
        {
            isUp = false;
        }

        if(transform.position.y < downBorder)
        {
            isUp = true;
        }

        if(isUp)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + speedUp * Time.deltaTime);
        }
        else
        {
            transform.position = new Vector2(transform.position.x, transform.position.y - speedUp * Time.deltaTime);
        }
    }
}
