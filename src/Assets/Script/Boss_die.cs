/*
 * Animator state script that looks up the FinalBoss-tagged object when the state is entered and
 * clears its isKilled flag on every update while the state runs.
 */
using UnityEngine;

public class Boss_die : StateMachineBehaviour
{
    private FinalBoss finalBoss;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        finalBoss = GameObject.FindGameObjectWithTag("FinalBoss").GetComponent<FinalBoss>();
    }

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        finalBoss.isKilled = false;   
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}
