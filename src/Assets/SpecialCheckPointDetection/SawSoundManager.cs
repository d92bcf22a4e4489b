using UnityEngine;

public class SawSoundManager : MonoBehaviour
{
    /// <summary>
    /// Static so SawSoundOn and SawSoundOff can reach it. It stays null until Start runs.
    /// </summary>
    public static AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();    
    }

    
}
