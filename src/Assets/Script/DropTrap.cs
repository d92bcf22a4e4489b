/*
 * Falling trap that drives three Animator bools from its public flags. On hitting the player or
 * ground it plays a hit sound, starts DropTrapManage's respawn at its start position once, and
 * removes itself. DropTrigger sets isDrop, plays the dust and makes the body dynamic.
 */
using UnityEngine;

public class DropTrap : MonoBehaviour
{
    public Rigidbody2D rb;
    private Animator animator;
    public bool isDrop, isHit, isDestroy;
    public ParticleSystem dust;
    private Vector2 tempPosition;
    private int count;
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        // Saved before it falls so the respawn goes to the original spot.
        tempPosition = new Vector2(transform.position.x, transform.position.y);
    }

    void Update()
    {
        animator.SetBool("isDrop", isDrop);
        animator.SetBool("isHit", isHit);
        animator.SetBool("isDestroy", isDestroy);
    }
    private void OnCollisionEnter2D(Collision2D other) 
    {
        if(other.gameObject.tag == "Player" || other.gameObject.tag == "Ground")
        {
            if(count == 0)
            {
                DropTrapManage.Instance.StartCoroutine("SpawnDropTrap", tempPosition);
            }
            count++;
            isHit = true;
            SoundEffect.PlaySound("Hit_03");
            Invoke("destroyTrap", .2f);
            Destroy(gameObject, .5f);

        }
    }
    void destroyTrap()
    {
        rb.gravityScale = 0;
        isDestroy = true;
    }
    public void CreateDust()
    {
        dust.Play();
    }
}
