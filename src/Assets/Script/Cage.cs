/*
 * Shows an open prompt when the player touches the cage; pressing Up before it hides plays the
 * timeline, clears the Bunny's isChange flag and hides three icons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;

public class Cage : MonoBehaviour
{
    public PlayableDirector timeline;
    private Bunny bunny;
    public Text open;
    public bool enter; 
    public GameObject gemIcon, cherryIcon, playerIcon;

    void Start()
    {
        bunny = GameObject.Find("Bunny").GetComponent<Bunny>();
        timeline = GetComponent<PlayableDirector>();
        open.text = "";
        enter = false;
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.UpArrow) && enter)
        {
            SoundEffect.PlaySound("Open_01");
            timeline.Play();
            bunny.isChange = false;
            gemIcon.SetActive(false);
            cherryIcon.SetActive(false);
            playerIcon.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.tag == "Player")
        {
            open.text = "Press Up to open";
            enter = true;
        }
        // Scheduled on any collider's entry; the earliest pending HideText clears the prompt, so
        // Up works for at most one second after the player enters.
        Invoke("HideText", 1f);
    }

    private void HideText()
    {
        open.text = "";
        enter = false;
    }
}
