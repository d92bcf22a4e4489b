/*
 * Runs the final boss fight: the boss falls to the ground, its health bar fills, and when health
 * reaches zero the boss is removed and a column of platforms appears. Update reads the camera's
 * isTrigger and the player's following flag, updates its own flags and hands them all to the
 * Animator each frame. count ends the bar fill, while countBlock and countDie keep one-time steps
 * from repeating. health is only read in this file.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FinalBoss : MonoBehaviour
{
    private Animator animator;
    private CameraController viewCam;
    public Slider healthBar;
    public int count;
    private PlayerMovement playerMovement;
    public bool isFalling;
    public bool getGround;
    public float height;
    private List<float[]> platformPosition = new List<float[]>();
    public bool isHit;
    public int health = 100;
    public float moveSpeed;
    public bool attack;
    public bool isAngry;
    public bool passAngry;
    public bool isKilled;
    private int countDie;
    private int countBlock;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        healthBar.value = 0;
        viewCam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraController>();
        playerMovement = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>();
        platformPosition.Add(new float[] { 139.76f, 143.35f });
        platformPosition.Add(new float[] { 145.72f, 146.72f });
        platformPosition.Add(new float[] { 151.81f, 149.65f });
        platformPosition.Add(new float[] { 157.89f, 152.6f });
        platformPosition.Add(new float[] { 163.71f, 155.6f });
        platformPosition.Add(new float[] { 157.75f, 158.64f });
        platformPosition.Add(new float[] { 151.81f, 161.64f });
        platformPosition.Add(new float[] { 145.72f, 164.64f });
        platformPosition.Add(new float[] { 139.76f, 167.56f });
        platformPosition.Add(new float[] { 145.72f, 170.64f });
        platformPosition.Add(new float[] { 151.81f, 173.64f });
        platformPosition.Add(new float[] { 157.75f, 176.64f });
        platformPosition.Add(new float[] { 163.71f, 179.63f });
        platformPosition.Add(new float[] { 157.75f, 184.69f });
        platformPosition.Add(new float[] { 151.81f, 187.62f });
        platformPosition.Add(new float[] { 145.72f, 190.34f });
        platformPosition.Add(new float[] { 151.81f, 193.65f });
        platformPosition.Add(new float[] { 157.75f, 196.64f });
    }

    // Update is called once per frame
    void Update()
    {
        // The boss counts as landed at exactly y 143.79 or once the fall check below sets
        // getGround. Landing clears the camera's isTrigger.
        if (transform.position.y == 143.79f || getGround)
        {
            viewCam.isTrigger = false;
            // The bar grows by 2 a frame toward health; from 0 to 100 that takes 50 frames, and an
            // exact match sets count to 1.
            if (healthBar.value < health && count == 0)
            {
                healthBar.value += 2;
            }
            if (healthBar.value == health)
            {
                count = 1;
            }
            if (countBlock == 0)
            {
                // Index 1 is the second object that FindGameObjectsWithTag returns, so at least
                // two BlockObject-tagged objects must exist. countBlock limits this to once.
                Destroy(GameObject.FindGameObjectsWithTag("BlockObject")[1]);
                countBlock++;
            }
        }
        
        if (count == 1)
        {
            healthBar.value = health;
            if (health == 50)
            {
                isAngry = true;
            }
            // Death runs in steps: health 0 sets isKilled and countDie 1, then once isKilled is
            // false again, countDie 2 runs BossDie and stops the theme.
            if (health == 0 && countDie == 0)
            {
                isKilled = true;
                isHit = false;
                countDie++;
            }
            if (isKilled == false && countDie == 1)
            {
                countDie++;
                BossDie();
                BossTheme.StopTheme();
            }
        }
        // Reaching exactly height starts the fall, and dropping to 143.9001 or lower while falling
        // marks the boss as grounded.
        if (transform.position.y == height)
        {
            isFalling = true;
        }
        if (transform.position.y <= 143.9001f && isFalling)
        {
            getGround = true;
            isFalling = false;
        }

        if (playerMovement.transform.position.x > transform.position.x)
        {
            transform.localScale = new Vector3(17, 16, 1);
        }
        else if (playerMovement.transform.position.x < transform.position.x)
        {
            transform.localScale = new Vector3(-17, 16, 1);
        }

        animator.SetBool("isTrigger", viewCam.isTrigger);
        animator.SetBool("isFalling", isFalling);
        animator.SetBool("getGround", getGround);
        animator.SetBool("following", playerMovement.following);
        animator.SetBool("isHit", isHit);
        animator.SetBool("isAngry", isAngry);
        animator.SetBool("passAngry", passAngry);
        animator.SetBool("isKilled", isKilled);
    }
    public void BossDie()
    {
        // Asks VerticalPlatformManager to spawn a platform at each stored x,y pair, in list order,
        // giving the 18 platforms added in Start.
        foreach (float[] xy in platformPosition)
        {
            VerticalPlatformManager.Instance.StartCoroutine("SpawnPlatforms", new Vector2(xy[0],xy[1]));
        }
        // Zero width collapses the bar and its third child, and the boss itself is destroyed 2 s
        // later.
        healthBar.GetComponent<RectTransform>().sizeDelta = new Vector2(0, 20);
        healthBar.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2(0, 100);   
        Destroy(gameObject, 2f);
    }
}
