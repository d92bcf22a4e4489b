/*
 * Passes isChange, which Cage clears, to the Animator's isChange bool each frame.
 */
using UnityEngine;

public class Bunny : MonoBehaviour
{
    public bool isChange;
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }
    
    void Update()
    {
        animator.SetBool("isChange", isChange);
    }
}
