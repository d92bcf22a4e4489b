/*
 * While the hurt state plays, keeps the FinalBoss still by holding moveSpeed at 0; leaving the
 * state clears isHit and sets moveSpeed back to 4.
 */
using UnityEngine;

public class Boss_hurt : StateMachineBehaviour
{
    private FinalBoss finalBoss;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        finalBoss = GameObject.FindGameObjectWithTag("FinalBoss").GetComponent<FinalBoss>();
    }
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        finalBoss.moveSpeed = 0;
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        finalBoss.isHit = false;
        // This fixed 4 is the speed the move state then chases with.
        finalBoss.moveSpeed = 4;
    }
}
