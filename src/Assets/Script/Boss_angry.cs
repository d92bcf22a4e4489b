/*
 * Animator state script that finds the FinalBoss-tagged object when the state is entered and sets
 * its passAngry flag on every frame the state runs.
 */
using UnityEngine;

public class Boss_angry : StateMachineBehaviour
{
    private FinalBoss finalBoss;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        finalBoss = GameObject.FindGameObjectWithTag("FinalBoss").GetComponent<FinalBoss>();
    }
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        finalBoss.passAngry = true;
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
