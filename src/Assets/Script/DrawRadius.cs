/*
 * Editor gizmo: a red wire sphere of radius around this object.
 */
using UnityEngine;

public class DrawRadius : MonoBehaviour
{
    public float radius;
    private void OnDrawGizmos() 
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, radius);
    }
}
