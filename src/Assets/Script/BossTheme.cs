/*
 * Loads the BossTrack clip in Start and plays or stops it through static methods, which need Start
 * to have set the shared AudioSource first.
 */
using UnityEngine;

public class BossTheme : MonoBehaviour
{
    private static AudioSource audioSource;
    public static AudioClip finalTheme;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        finalTheme = Resources.Load<AudioClip>("BossTrack");
    }
    public static void PlayTheme()
    {
        audioSource.PlayOneShot(finalTheme);
    }

    public static void StopTheme()
    {
        audioSource.Stop();
    }
}
