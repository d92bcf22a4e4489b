/*
 * While this state runs, moves the animated object vertically toward y 143.79 at 30 units per
 * second, keeping its x.
 */
using UnityEngine;

public class Boss_drop : StateMachineBehaviour
{
    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Vector2 target = new Vector2(animator.transform.position.x, 143.79f);
        animator.transform.position = Vector2.MoveTowards(animator.transform.position, target, 30f * Time.deltaTime);
    }
}
