using UnityEngine;

/// <summary>
/// Animator state script that chases the player along x at FinalBoss.moveSpeed plus 2 and sets the
/// Attack trigger while FinalBoss.attack is true.
/// </summary>
public class Boss_run : StateMachineBehaviour
{
    private PlayerMovement player;
    private FinalBoss finalBoss;
    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>();
        finalBoss = GameObject.FindGameObjectWithTag("FinalBoss").GetComponent<FinalBoss>();
    }
     override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        Vector2 target = new Vector2(player.transform.position.x, animator.transform.position.y);
        // With moveSpeed at 4 this gives 6 units per second; if moveSpeed is 0 the boss still
        // moves at 2.
        animator.transform.position = Vector2.MoveTowards(animator.transform.position, target, (finalBoss.moveSpeed + 2) * Time.deltaTime);
        if(finalBoss.attack)
        {
            animator.SetTrigger("Attack");
        }
    }
    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Drops any pending Attack trigger when leaving.
        animator.ResetTrigger("Attack");
    }
}
