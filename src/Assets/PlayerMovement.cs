/*
 * Drives the player character: Update reads input, checks for ground with two downward raycasts,
 * flips the sprite, shapes jump gravity and feeds the animator, while FixedUpdate applies
 * horizontal velocity, knockback and a buffered jump. Trigger contacts add gems, cherries and
 * extra lives, record checkpoints and start the frog boss once. Any hazard or live enemy sets
 * isDie, may take a life, starts a knockback and schedules ManageRespawn.Respawn. Moving platforms
 * parent the player while touched, and their stored scale is divided out of the flip so the sprite
 * keeps its size. Reaching zero lives deactivates the player and shows the game-over UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerMovement : MonoBehaviour
{
    /// <summary>
    /// Shown, with the player deactivated, by Update once lives reaches exactly 0.
    /// </summary>
    [SerializeField]
    private GameObject gameoverUI;
    public Text gemScore;
    public Text cherryScore;
    public Text playerLives;

    /// <summary>
    /// True while parented to a moving platform; Update then divides the flip scale by
    /// platformScale.
    /// </summary>
    public bool onPlaform;

    /// <summary>
    /// Set in Update and read by FixedUpdate for velocity; its sign picks the facing and its
    /// absolute value is the animator's Speed.
    /// </summary>
    public float horizontalMove;
    /// <summary>
    /// Falling adds (fallMultiplier - 1) times gravity, 1.5 by default; rising with Jump released
    /// adds (lowJumpMultiplier - 1), 1 by default, so a tapped jump is shorter.
    /// </summary>
    public float fallMultiplier = 2.5f;
    public float lowJumpMultiplier = 2f;

    public ParticleSystem dust;

    private Rigidbody2D rg;
    private Animator animator;

    public LayerMask groundLayer;

    /// <summary>
    /// Private and reassigned to 300 at the start of every Update.
    /// </summary>
    private float speedRun = 300f;
    public float jumpSpeed = 8f;
    /// <summary>
    /// How long a Jump press stays buffered: it still counts if the player is grounded within this
    /// many seconds.
    /// </summary>
    public float jumpDelay = 0.25f;
    /// <summary>
    /// Limits the frog boss spawn at a SpecialCheckPoint to the first contact.
    /// </summary>
    private float count;
    /// <summary>
    /// Time.time until which a jump is pending; 0 means none, and Jump resets it so one press gives
    /// one jump.
    /// </summary>
    private float jumpTimer;

    public int scoreGem;
    public int scoreCherry;

    [Header("Collision")]
    public bool onGround;
    /// <summary>
    /// Length of both ground rays, cast from position plus and minus colliderOffset.
    /// </summary>
    public float groundLength = 0.6f;
    public Vector3 colliderOffset;

    public bool isDie;
    public int lives = 3;

    /// <summary>
    /// Starts at the placed position and moves to a checkpoint the first time that checkpoint is
    /// passed.
    /// </summary>
    public Vector3 respawnPoint;
    private CameraController viewCam;

    public ManageRespawn manageRespawn;


    public float knockBack;
    public float knockBackLength;
    /// <summary>
    /// Seconds of knockback left; while above 0, FixedUpdate replaces normal movement with the
    /// knockback velocity.
    /// </summary>
    public float knockBackCount;
    /// <summary>
    /// True when the hazard was to the right of the player, which pushes the player left.
    /// </summary>
    public bool knockFromRight;

    /// <summary>
    /// Local scale of the platform the player was last parented to.
    /// </summary>
    private Vector2 platformScale;

    public bool following;

    AudioSource footStep;

    /// <summary>
    /// While 0, the next damage contact takes a life and sets it to 1; while above 0, contacts
    /// still set isDie and knock back but leave lives alone.
    /// </summary>
    public int countLive;

    // Start is called before the first frame update
    void Start()
    {
        // Components are cached once here; Update and FixedUpdate rely on them.
        rg = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        respawnPoint = transform.position;

        // Needs an object tagged MainCamera with a CameraController; its offsetSmoothing is set to
        // 100 on deaths and back to 10 on input.
        viewCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();

        manageRespawn = FindObjectOfType<ManageRespawn>();
        // Gem and cherry texts are refreshed only on pickup afterwards, the lives text every
        // frame.
        gemScore.text = "X " + scoreGem;
        cherryScore.text = "X " + scoreCherry;
        playerLives.text = "x" + lives;
        footStep = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // jumpSpeed is reset to 10 each frame, so the impulse in Jump is 10 whatever the inspector
        // holds.
        jumpSpeed = 10f;
        speedRun = 300f;
        // GetAxisRaw gives -1, 0 or 1 from keys, so horizontalMove is -300, 0 or 300; FixedUpdate
        // scales it by the fixed step, e.g. 300 * 0.02 = 6 units per second.
        horizontalMove = Input.GetAxisRaw("Horizontal") * speedRun;
        playerLives.text = "x" + lives;

        // Grounded if either ray hits groundLayer within groundLength; two rays keep the player
        // grounded while one edge hangs over a ledge.
        onGround = Physics2D.Raycast(transform.position + colliderOffset, Vector2.down, groundLength, groundLayer) || Physics2D.Raycast(transform.position - colliderOffset, Vector2.down, groundLength, groundLayer);

        // Zero input keeps the last facing; the sign of x mirrors the sprite while the magnitudes
        // stay the same.
        if (horizontalMove < 0)
        {
            if(!onPlaform)
            {
                transform.localScale = new Vector2(-10.75812f, 11.26622f);
            }else
            {
                // A child's world scale is its local scale times the parent's, so dividing keeps
                // the world size: on a platform of scale (2, 1) local x becomes -5.37906 and world
                // x is -10.75812 again.
                transform.localScale = new Vector2(-10.75812f / platformScale.x, 11.26622f / platformScale.y);
            }
        }
        else if (horizontalMove > 0)
        {
            if(!onPlaform)
            {
                transform.localScale = new Vector2(10.75812f, 11.26622f);

            }else
            {
                transform.localScale = new Vector2(10.75812f / platformScale.x, 11.26622f / platformScale.y);
            }
        }
            

        // The first horizontal or jump press after a death puts offsetSmoothing back from 100 to
        // 10; other values are left alone.
        if(Input.GetButtonDown("Horizontal"))
        {
            if(viewCam.offsetSmoothing == 100)
            {
                viewCam.offsetSmoothing = 10;
            }
        }

        if (Input.GetButtonDown("Jump"))
        {
            // Buffers the press: with jumpDelay 0.25, a press at 10.0 s while airborne still jumps
            // on a landing at 10.2 s but not at 10.3 s.
            jumpTimer = Time.time + jumpDelay;
            if(viewCam.offsetSmoothing == 100)
            {
                viewCam.offsetSmoothing = 10;
            }
        }

        // Velocity is changed here per frame, scaled by Time.deltaTime; with the default gravity
        // of -9.81 and fallMultiplier 2.5 a fall gains an extra 14.7 units per second each second.
        if (rg.velocity.y < 0)
        {
            rg.velocity += Vector2.up * Physics2D.gravity.y * (fallMultiplier - 1) * Time.deltaTime;
        }else if (rg.velocity.y > 0 && !Input.GetButton("Jump"))
        {
            rg.velocity += Vector2.up * Physics2D.gravity.y * (lowJumpMultiplier - 1) * Time.deltaTime;
        }

        // A dead player is detached from any platform so it no longer rides along.
        if(isDie)
        {
            transform.parent = null;
            onPlaform = false;
        }

        // Deactivating the object also stops its Update and FixedUpdate.
        if(lives == 0)
        {
            gameObject.SetActive(false);
            gameoverUI.SetActive(true);
        }

        

        // High is the vertical velocity, positive while rising.
        animator.SetFloat("Speed", Mathf.Abs(horizontalMove));
        animator.SetBool("onGround", onGround);
        animator.SetFloat("High", rg.velocity.y);
        animator.SetBool("isDie", isDie);
    }

    private void FixedUpdate()
    {
        // While knockBackCount is above 0, input is ignored and velocity is forced every fixed
        // step.
        if (knockBackCount <= 0)
        {
            rg.velocity = new Vector2(horizontalMove * Time.fixedDeltaTime, rg.velocity.y);
        }
        else
        {
            // Dust is emitted on every fixed step of the knockback.
            CreateDust();
            // The push is away from the hazard and twice as strong sideways as upward: knockBack 5
            // from the right gives (-10, 5).
            if (knockFromRight)
            {
                rg.velocity = new Vector2(-knockBack * 2, knockBack);
            }
            if (!knockFromRight)
            {
                rg.velocity = new Vector2(knockBack * 2, knockBack);
            }
            // Counts down in fixed time; knockBackLength 0.2 with a 0.02 s step gives 10 steps.
            knockBackCount -= Time.fixedDeltaTime;
        }

        // Uses the onGround value from the last Update and jumps while a buffered press is still
        // in its window.
        if (jumpTimer > Time.time && onGround)
        {
            CreateDust();
            SoundEffect.PlaySound("Jump_03");
            Jump();
        }
    }

    /// <summary>
    /// Draws both ground rays in red in the editor so colliderOffset and groundLength can be tuned.
    /// </summary>
    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawLine(transform.position + colliderOffset, transform.position + colliderOffset + Vector3.down * groundLength);
        Gizmos.DrawLine(transform.position - colliderOffset, transform.position - colliderOffset + Vector3.down * groundLength);
    }

    private void Jump()
    {
        // Vertical speed is zeroed first, so the impulse gives the same jump whether the player
        // was falling or rising.
        rg.velocity = new Vector2(rg.velocity.x, 0.0f);
        rg.AddForce(Vector2.up * jumpSpeed, ForceMode2D.Impulse);
        // Clears the buffer so the same press cannot jump again on the next fixed step.
        jumpTimer = 0;
    }

    /// <summary>
    /// Each tag is tested in its own if, so one contact is checked against every rule. Damage rules
    /// share one pattern: set isDie, take a life only if countLive is 0, start a knockback, and if
    /// lives remain set offsetSmoothing to 100 and call PlayerRespawn after a short delay.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("Gem"))
        {
            SoundEffect.PlaySound("Collect_Point_00");
            
            // The object is removed after 0.4 s, while the score is added at once.
            Destroy(other.gameObject, 0.4f);
            // Gems are worth 10 each, cherries 5.
            scoreGem += 10;
            gemScore.text = "X " + scoreGem;
        }

        if (other.gameObject.tag.Equals("Cherry"))
        {
            SoundEffect.PlaySound("Collect_Point_00");
            Destroy(other.gameObject, 0.4f);
            scoreCherry += 5;
            cherryScore.text = "X " + scoreCherry;
        }

        if(other.gameObject.tag.Equals("ExtraLives"))
        {
            SoundEffect.PlaySound("Collect_Point_00");
            Destroy(other.gameObject);
            // The lives text is refreshed by Update, not here.
            lives += 1;
        }

        // Falling out of the level takes a life without knockback and respawns after 0.1 s instead
        // of 0.25 s.
        if (other.gameObject.tag.Equals("FallDetect"))
        {
            
            isDie = true;
            if(countLive == 0)
            {
                lives--;
                countLive++;
            }
            if (lives > 0)
            {
                Invoke(nameof(PlayerRespawn), .1f);
                viewCam.offsetSmoothing = 100f;

            }
        }

        // The boss frog hurts on contact with no alive check.
        if (other.gameObject.tag.Equals("BossFrog"))
        {
            isDie = true;

            if (countLive == 0)
            {
                lives--;
                countLive++;
            }

            KnockBack(other);

            if (lives > 0)
            {
                viewCam.offsetSmoothing = 100f;
                Invoke(nameof(PlayerRespawn), .25f);
            }
        }

        // A checkpoint already marked isPass leaves respawnPoint unchanged; every object with
        // these tags needs a CheckPoint component.
        if (other.gameObject.tag == "CheckPoint" || other.gameObject.tag == "SpecialCheckPoint")
        {
            CheckPoint checkPoint = other.gameObject.GetComponent<CheckPoint>();
            if (!checkPoint.isPass)
            {
                checkPoint.isPass = true;
                respawnPoint = other.transform.position;
            }
        }

        // A SpecialCheckPoint also passes the check above; here it starts FrogBossManager's
        // SpawnFrogBoss coroutine by name at its position, only while count is 0.
        if (other.gameObject.tag == "SpecialCheckPoint")
        {
            if(count == 0)
            {
                FrogBossManager.Instance.StartCoroutine("SpawnFrogBoss", new Vector2(other.transform.position.x, other.transform.position.y));
                count++;
            }

        }


        // Enemy contacts hurt only while the enemy's own dead flag is false, so a killed enemy not
        // yet removed can be touched without harm.
        if (other.gameObject.tag.Equals("Enemy"))
        {
            
            // Objects tagged Enemy must carry FrogMovement; each tag below reads the flag from its
            // own component type.
            if (!other.gameObject.GetComponent<FrogMovement>().isDie)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        if(other.gameObject.tag.Equals("Slug"))
        {
            
            if(!other.gameObject.GetComponent<Slug>().isKilled)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        if (other.gameObject.tag.Equals("RollingSlug"))
        {
            
            if (!other.gameObject.GetComponent<RollingSlug>().isKilled)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        if(other.gameObject.tag.Equals("SurroundingSlug"))
        {
            
            if(!other.gameObject.GetComponent<SurroundSlug>().isKilled)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        if (other.gameObject.tag.Equals("GrassShopper") || other.gameObject.tag.Equals("FirstGrassShopper"))
        {
            
            if (!other.gameObject.GetComponent<GrassShopper>().isKilled)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        if(other.gameObject.tag.Equals("AGrassShopper"))
        {
            
            if(!other.gameObject.GetComponent<GrasshopperMovement>().isDie)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        if (other.gameObject.tag.Equals("Opossum"))
        {
            
            if (!other.gameObject.GetComponent<Opossum>().isKilled)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        if(other.gameObject.tag.Equals("OpossumOther") || other.gameObject.tag.Equals("BetweenOpossum"))
        {
            
            if(!other.gameObject.GetComponent<OpossumMovement>().isKilled)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        if(other.gameObject.tag.Equals("Eagles"))
        {
            
            if(!other.gameObject.GetComponent<EagleMovement>().isKilled)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        // The opossum boss and the traps below have no alive check and hurt on every contact.
        if(other.gameObject.tag.Equals("OpossumBoss"))
        {
            isDie = true;
            if (countLive == 0)
            {
                lives--;
                countLive++;
            }
            KnockBack(other);
            if (lives > 0)
            {
                viewCam.offsetSmoothing = 100f;
                Invoke(nameof(PlayerRespawn), .25f);
            }
        }

        if(other.gameObject.tag.Equals("OpossumTrigger"))
        {
            
            if(!other.gameObject.GetComponent<OpossumTrap>().isKilled)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        // Also clears following before the usual damage steps.
        if(other.gameObject.tag.Equals("AttackPoint"))
        {
            following = false;
            isDie = true;
            if (countLive == 0)
            {
                lives--;
                countLive++;
            }
            KnockBack(other);
            if (lives > 0)
            {
                viewCam.offsetSmoothing = 100f;
                Invoke(nameof(PlayerRespawn), .25f);
            }
        }

        if (other.gameObject.tag.Equals("Spikes"))
        {
            
            isDie = true;
            if (countLive == 0)
            {
                lives--;
                countLive++;
            }
            KnockBack(other);
            if (lives > 0)
            {
                viewCam.offsetSmoothing = 100f;
                Invoke(nameof(PlayerRespawn), .25f);
            }
        }

        if (other.gameObject.tag.Equals("Saw"))
        {
            
            isDie = true;
            if (countLive == 0)
            {
                lives--;
                countLive++;
            }
            KnockBack(other);
            if (lives > 0)
            {
                viewCam.offsetSmoothing = 100f;
                Invoke(nameof(PlayerRespawn), .25f);
            }
        }

        if (other.gameObject.tag.Equals("DeathPoint"))
        {
            
            isDie = true;
            if (countLive == 0)
            {
                lives--;
                countLive++;
            }
            KnockBack(other);
            if (lives > 0)
            {
                viewCam.offsetSmoothing = 100f;
                Invoke(nameof(PlayerRespawn), .25f);
            }
        }

        if (other.gameObject.tag.Equals("Bees") || other.gameObject.tag.Equals("HigherBees")
            || other.gameObject.tag.Equals("BeeRange") || other.gameObject.tag.Equals("BeeOnTop"))
        {
            
            if (!other.gameObject.GetComponent<BeeMovement>().isKilled)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        if (other.gameObject.tag.Equals("UpdateBees"))
        {
            
            if(!other.gameObject.GetComponent<UpdateBee>().isKilled)
            {
                isDie = true;
                if (countLive == 0)
                {
                    lives--;
                    countLive++;
                }
                KnockBack(other);
                if (lives > 0)
                {
                    viewCam.offsetSmoothing = 100f;
                    Invoke(nameof(PlayerRespawn), .25f);
                }
            }
        }

        if(other.gameObject.tag.Equals("RockBottom"))
        {
            isDie = true;
            if (countLive == 0)
            {
                lives--;
                countLive++;
            }
            KnockBack(other);
            if (lives > 0)
            {
                viewCam.offsetSmoothing = 100f;
                Invoke(nameof(PlayerRespawn), .25f);
            }
        }

        if(other.gameObject.tag.Equals("DropTraps"))
        {
            
            isDie = true;
            if (countLive == 0)
            {
                lives--;
                countLive++;
            }
            KnockBack(other);
            if (lives > 0)
            {
                viewCam.offsetSmoothing = 100f;
                Invoke(nameof(PlayerRespawn), .25f);
            }
        }

    }

    private void CreateDust()
    {
        dust.Play();
    }

    /// <summary>
    /// Invoked by nameof after the damage delay; the respawn itself is done by ManageRespawn.
    /// </summary>
    private void PlayerRespawn()
    {
        manageRespawn.Respawn();
    }

    /// <summary>
    /// Restarts the knockback timer and picks the direction from x positions; equal x counts as
    /// from the left and pushes right.
    /// </summary>
    private void KnockBack(Collider2D other)
    {
        knockBackCount = knockBackLength;
        if(transform.position.x < other.transform.position.x)
        {
            knockFromRight = true;
        }
        else
        {
            knockFromRight = false;
        }
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        // Attaches only while alive; Update detaches a dead player every frame anyway.
        if(other.gameObject.tag.Equals("MovingPlatform") && !isDie)
        {
            transform.parent = other.transform;
            // Stored for the flip in Update, which reads it only while onPlaform is true.
            platformScale = other.transform.localScale;

            onPlaform = true;
        }
    }

    private void OnCollisionExit2D(Collision2D other)
    {
        if(other.gameObject.tag.Equals("MovingPlatform"))
        {
            transform.parent = null;
            onPlaform = false;
        }
    }

    /// <summary>
    /// Plays the AudioSource cached in Start.
    /// </summary>
    private void StepSound()
    {
        footStep.Play();
    }
}
