/*
 * While the jump state runs, moves the animated object each frame toward the fixed point (152,
 * 212.71) at 20 units per second; enter and exit do nothing.
 */
using UnityEngine;

public class Boss_jump : StateMachineBehaviour
{
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Vector2 targetPosition = new Vector2(152, 212.71f);
        animator.transform.position = Vector2.MoveTowards(animator.transform.position, targetPosition, 20f * Time.deltaTime);
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
    }
}
