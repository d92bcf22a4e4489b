/*
 * Trails the player along x while keeping this object's own y and z. The target x is the player's
 * x plus offset when the player's x scale is positive, and minus offset otherwise. Lerp closes
 * offsetSmoothing × deltaTime of the gap each frame.
 */
using UnityEngine;

public class FallDetect : MonoBehaviour
{
    public GameObject player;
    public float offset;
    public float offsetSmoothing;
    private Vector3 playerPosition;

    void Start()
    {
        
    }

    void Update()
    {
        playerPosition = new Vector3(player.transform.position.x, transform.position.y,transform.position.z);
        if (player.transform.localScale.x > 0f)
        {
            playerPosition = new Vector3(playerPosition.x + offset, playerPosition.y, playerPosition.z);
        }
        else
        {
            playerPosition = new Vector3(playerPosition.x - offset, playerPosition.y, playerPosition.z);
        }
        transform.position = Vector3.Lerp(transform.position, playerPosition, offsetSmoothing * Time.deltaTime);
        
    }
}
