using UnityEngine;

//tạo âm thanh
public class SoundEffect : MonoBehaviour
{
    /// <summary>
    /// These are static so PlaySound needs no reference. They are filled in Start, so a call made
    /// before Start runs has no clip and no source.
    /// </summary>
    public static AudioClip jumpSound, getPoint, openDoor, hitEnemy; 
    static AudioSource audioSource;
    
    // Start is called before the first frame update
    void Start()
    {
        //load âm thanh lên
        getPoint = Resources.Load<AudioClip>("Collect_Point_00");
        jumpSound = Resources.Load<AudioClip>("Jump_03");
        openDoor = Resources.Load<AudioClip>("Open_01");
        hitEnemy = Resources.Load<AudioClip>("Hit_03");

        // The AudioSource must sit on this same object.
        audioSource = GetComponent<AudioSource>(); 
    }

    // Update is called once per frame
    void Update()
    {
    }

    //gọi âm thanh thực hiện để phát ra
    public static void PlaySound(string clip) 
    {
        // The cases must match the strings that callers pass. An unknown name plays nothing.
        switch (clip)
        {
            case "Collect_Point_00":
                audioSource.PlayOneShot(getPoint);
                break;
            case "Jump_03":
                audioSource.PlayOneShot(jumpSound);
                break;
            case "Open_01":
                audioSource.PlayOneShot(openDoor);
                break;
            case "Hit_03":
                audioSource.PlayOneShot(hitEnemy);
                break;
        }
    }
}
