/*
 * Patrols a saw along a surface: it moves along its local left each frame and turns around when a
 * downward ray from groundDetection finds nothing within distance.
 */
using UnityEngine;

public class SawTrap : MonoBehaviour
{
    public float speed;
    public Transform groundDetection;
    public float distance;
    private bool movingLeft = true;

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.left * speed * Time.deltaTime);

        RaycastHit2D trapInfo = Physics2D.Raycast(groundDetection.position, Vector2.down, distance);

        if(trapInfo.collider == false)
        {
            if(movingLeft == true)
            {
                // A 180-degree y rotation flips local left, so Translate then moves it the other
                // way.
                transform.eulerAngles = new Vector3(0, -180 ,0);
                movingLeft = false;
            }else
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
                movingLeft = true;
            }

        }
    }
}
