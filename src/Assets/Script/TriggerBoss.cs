/*
 * Sets up the final boss fight when the Player enters. On every entry it turns on the player's
 * following flag. On the first entry only, it starts the boss theme, enlarges the health bar,
 * spawns an object through ObjectManager, flags the bunny and locks the camera to a fixed point.
 */
using UnityEngine;
using UnityEngine.UI;

//Xử lí camera khi làm việc với boss cuối
public class TriggerBoss : MonoBehaviour
{
    CameraController viewCam;
    int count = 0;
    public Slider healthBar;
    PlayerMovement playerMovement;
    Bunny bunny;

    void Start()
    {
        viewCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
        playerMovement = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>();
        bunny = GameObject.Find("Bunny").GetComponent<Bunny>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            playerMovement.following = true;
        }
        if(other.gameObject.tag == "Player" && count == 0)
        {
            BossTheme.PlayTheme();
            healthBar.GetComponent<RectTransform>().sizeDelta = new Vector2(160, 20);
            // Child index 2 of the health bar is the one resized, so the slider's child order
            // matters.
            healthBar.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(100, 100);
            ObjectManager.Instance.StartCoroutine("SpawnObject", new Vector2(120.41f, 150.5f));
            bunny.isChange = true;
            viewCam.isTrigger = true;
            // The camera's new z comes from this trigger's position, not from the camera's own.
            Vector3 changePosition = transform.position;
            changePosition.x = 164.9f;
            changePosition.y = 201.3f;
            viewCam.transform.position = changePosition;
            count++;
        }
    }
}
