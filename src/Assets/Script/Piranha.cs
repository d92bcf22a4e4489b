using UnityEngine;

//Cây ăn thịt tấn công khi player vào tầm (AttackRange)
public class Piranha : MonoBehaviour
{
    private Animator animator;
    public bool isAttack;
    public float delay;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        animator.SetBool("isAttack", isAttack);
    }
}
