/*
 * Patrols like the saw trap, moving along its local left and turning around when the ray below
 * groundDetection finds no collider, and passes isKilled to the animator. PlayerMovement reads
 * isKilled to skip damage from a killed slug.
 */
using UnityEngine;

public class Slug : MonoBehaviour
{
    private Animator animator;
    public float speed;
    public Transform groundDetection;
    public float distance;
    private bool movingLeft = true;

    public bool isKilled;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.left * speed * Time.deltaTime);

        RaycastHit2D trapInfo = Physics2D.Raycast(groundDetection.position, Vector2.down, distance);

        if (trapInfo.collider == false)
        {
            if (movingLeft == true)
            {
                // Flipping the y rotation reverses the direction of the local-left Translate.
                transform.eulerAngles = new Vector3(0, -180, 0);
                movingLeft = false;
            }
            else
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
                movingLeft = true;
            }

        }

        animator.SetBool("isKilled", isKilled);
    }
}
