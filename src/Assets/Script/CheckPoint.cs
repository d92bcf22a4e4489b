/*
 * Resets isPass to false on Start and mirrors it into the Animator's isPass bool each frame.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public bool isPass;
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
        isPass = false;
    }

    void Update()
    {
        animator.SetBool("isPass", isPass);
    }
}
