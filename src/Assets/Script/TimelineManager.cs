using UnityEngine;
using UnityEngine.Playables;

//Xử lí timeline cho màn overview lúc ban đầu
public class TimelineManager : MonoBehaviour
{
    private bool fix; 
    public Animator playerAnimator;
    private RuntimeAnimatorController playerAnim;
    public PlayableDirector director;
    public GameObject bunny;

    // Start is called before the first frame update
    void Start()
    {
        // The controller is kept here and detached until the timeline stops.
        playerAnim = playerAnimator.runtimeAnimatorController;
        playerAnimator.runtimeAnimatorController = null;
    }

    // Update is called once per frame
    void Update()
    {
        // Also true when the director is paused or not yet started. fix makes sure the restore
        // happens only once.
        if(director.state != PlayState.Playing && fix == false)
        {
            fix = true;
            playerAnimator.runtimeAnimatorController = playerAnim;
            bunny.SetActive(false);
        }
    }
}
