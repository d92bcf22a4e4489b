using UnityEngine;


//Phát hiện khi nào player đến gần bẫy gấu để đóng bẫy lại
public class TrapActive : MonoBehaviour
{
    private BearTrap bearTrap;
    // Start is called before the first frame update
    void Start()
    {
        bearTrap = transform.parent.GetComponent<BearTrap>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // delay holds the earliest time the trap may close again. Each close pushes it 3 s ahead.
        if(other.gameObject.tag == "Player" && Time.time >= bearTrap.delay)
        {
            bearTrap.isClose = true;
            bearTrap.delay = Time.time + 3f;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Leaving reopens the trap even inside that 3 s window.
            bearTrap.isClose = false;
        }
    }
}
