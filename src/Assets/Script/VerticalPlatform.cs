using UnityEngine;

//Xử lí nền di chuyển lên xuống
public class VerticalPlatform : MonoBehaviour
{
    [SerializeField] private float upBorder;
    [SerializeField] private float downBorder;
    public float speedUp;
    public bool isUp = true;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Direction flips only after a border is crossed, so the platform overshoots by up to one
        // frame's step. For example, speed 2 at 0.02 s per frame moves 0.04.
        if (transform.position.y > upBorder)
        {
            isUp = false;
        }

        if (transform.position.y < downBorder)
        {
            isUp = true;
        }

        if (isUp)
        {
            transform.position = new Vector2(transform.position.x, transform.position.y + speedUp * Time.deltaTime);
        }
        else
        {
            transform.position = new Vector2(transform.position.x, transform.position.y - speedUp * Time.deltaTime);
        }
    }
}
