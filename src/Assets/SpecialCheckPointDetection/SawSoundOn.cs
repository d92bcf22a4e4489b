using UnityEngine;

public class SawSoundOn : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            // When the player enters, the shared saw sound held by SawSoundManager starts.
            SawSoundManager.audioSource.Play();
        }
    }
}
