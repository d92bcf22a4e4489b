/*
 * Mirrors the public isClose field into the Animator's isClose bool every frame; isPrepare and
 * delay are not read in this class.
 */
using UnityEngine;

public class BearTrap : MonoBehaviour
{
    private Animator animator;
    public bool isClose, isPrepare;
    public float delay;
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        animator.SetBool("isClose", isClose);
    }
}
