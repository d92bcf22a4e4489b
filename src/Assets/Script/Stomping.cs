/*
 * Kills enemies the player lands on. This trigger sits on a child of the player. On contact with a
 * tagged enemy it sets that enemy's kill flag, has the matching manager respawn it later at the
 * same spot, bounces the player, plays the hit sound and destroys the enemy after a short delay.
 * The branches differ in component type, manager, coroutine name, destroy delay and whether a
 * respawn is asked for. Boss heads lose health instead.
 */
using UnityEngine;
public class Stomping : MonoBehaviour
{

    /// <summary>
    /// Upward y velocity given to the player after a stomp; it replaces the current y velocity
    /// rather than adding to it.
    /// </summary>
    public float bounce;

    Rigidbody2D rb;
    PlayerMovement pm;
    FinalBoss finalBoss;

    // Start is called before the first frame update
    void Start()
    {
        // The Rigidbody2D comes from the parent, so this component must sit on a child of the
        // player's body; the bounce and the falling check both use it.
        rb = transform.parent.GetComponent<Rigidbody2D>();
        // An object tagged Player with PlayerMovement must exist at Start, because its onGround
        // flag gates every stomp.
        pm = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovement>();
    }

    //Xử lí đập chết cho các loại quái
    private void OnTriggerEnter2D(Collider2D other)
    {
        //Ếch
        if (other.gameObject.tag == "Enemy" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            // A stomp counts only while the player is airborne and its y velocity is below 0.1.
            // Falling at -3 passes, and rising at 2 fails, so touching an enemy from below while
            // jumping does not kill it.
            FrogMovement em = other.gameObject.GetComponent<FrogMovement>();
            // Setting the kill flag before the delayed Destroy leaves the enemy alive for that
            // delay with the flag set.
            em.isDie = true;

            // Manager coroutines are started by name with one Vector2 argument, so the name must
            // match the manager's IEnumerator exactly; the position is the enemy's at the moment
            // of the stomp, with z dropped.
            FrogManager.Instance.StartCoroutine("SpawnFrog", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            // Only y changes, so horizontal momentum is kept through the bounce.
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            // The delay varies by enemy: 0.25 seconds for grasshoppers, 0.5 for slugs, 0.35 for
            // the others.
            Destroy(other.gameObject, 0.35f);
        }

        //con sên dưới trần nhà
        if (other.gameObject.tag == "Slug" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            Slug sl = other.gameObject.GetComponent<Slug>();
            sl.isKilled = true;

            // SlugManager waits five seconds before recreating the slug here.
            SlugManager.Instance.StartCoroutine("SpawnSlug", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.5f);
        }

        //con sên trong hang tối
        if (other.gameObject.tag == "RollingSlug" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            RollingSlug rs = other.gameObject.GetComponent<RollingSlug>();
            rs.isKilled = true;

            RollingSlugManage.Instance.StartCoroutine("SpawnRollingSlug", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.5f);
        }

        //2 con sên quanh khu boss đầu tiên
        if (other.gameObject.tag == "SurroundingSlug" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            SurroundSlug surroundingSlug = other.gameObject.GetComponent<SurroundSlug>();
            surroundingSlug.isKilled = true;

            // SurroundingSlugManage also reassigns the corner path, which a new SurroundSlug needs
            // in order to move.
            SurroundingSlugManage.Instance.StartCoroutine("SpawnSurroundingSlug", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.5f);
        }

        //châu chấu
        if (other.gameObject.tag == "GrassShopper" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            GrassShopper grassShopper = other.gameObject.GetComponent<GrassShopper>();
            grassShopper.isKilled = true;

            GrassShopperManager.Instance.StartCoroutine("SpawnGrass", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.25f);
        }

        //châu chấu đầu tiên ở tầng 1
        if (other.gameObject.tag == "FirstGrassShopper" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            GrassShopper grassShopper = other.gameObject.GetComponent<GrassShopper>();
            grassShopper.isKilled = true;

            // Same component as the GrassShopper branch, but respawned through FirstGSManager, so
            // each tag is refilled by its own manager.
            FirstGSManager.Instance.StartCoroutine("SpawnGrass", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.25f);
        }

        //châu chấu đầu tiên ở dưới trần
        if (other.gameObject.tag == "AGrassShopper" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            // This tag uses GrasshopperMovement and its isDie flag rather than
            // GrassShopper.isKilled.
            GrasshopperMovement grassShopper = other.gameObject.GetComponent<GrasshopperMovement>();
            grassShopper.isDie = true;

            ManageGrasshoppers.Instance.StartCoroutine("SpawnGrass", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.25f);
        }

        //chú chuột opossum
        if (other.gameObject.tag == "Opossum" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            Opossum om = other.gameObject.GetComponent<Opossum>();
            om.isKilled = true;

            OpossumManager.Instance.StartCoroutine("SpawnOpossum", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.35f);
        }

        //chuột opossum khi leo lên boss cuối
        if (other.gameObject.tag == "OpossumOther" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            OpossumMovement om = other.gameObject.GetComponent<OpossumMovement>();
            om.isKilled = true;

            OpossumOtherManage.Instance.StartCoroutine("SpawnOpossum", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.35f);
        }

        //chuột opossum từ trên rơi xuống
        if (other.gameObject.tag == "OpossumTrigger" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            // Falling opossum traps are only killed; no manager is called, so they do not come
            // back.
            other.gameObject.GetComponent<OpossumTrap>().isKilled = true;

            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.35f);
        }

        //chuột opossum giữa 2 cây ở cấp 2
        if (other.gameObject.tag == "BetweenOpossum" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            OpossumMovement om = other.gameObject.GetComponent<OpossumMovement>();
            om.isKilled = true;

            // Shares OpossumMovement with the OpossumOther branch but respawns through
            // UnderOpossumManage.
            UnderOpossumManage.Instance.StartCoroutine("SpawnOpossum", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.35f);
        }

        //ong
        if (other.gameObject.tag == "Bees" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            BeeMovement bees = other.gameObject.GetComponent<BeeMovement>();
            bees.isKilled = true;

            BeeManager.Instance.StartCoroutine("SpawnBee", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.35f);
        }

        //ong trên đầu bê tông
        if (other.gameObject.tag == "BeeOnTop" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            BeeMovement bees = other.gameObject.GetComponent<BeeMovement>();
            bees.isKilled = true;

            BeesManagement.Instance.StartCoroutine("SpawnBees", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.35f);
        }

        //ong bắn phát trong cấp 3-1
        if (other.gameObject.tag == "BeeRange" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            BeeMovement bees = other.gameObject.GetComponent<BeeMovement>();
            bees.isKilled = true;

            BeesRangeManage.Instance.StartCoroutine("SpawnRangeBee", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.35f);
        }

        //ong ở trên cầu thang gần cuối cấp 3 
        if (other.gameObject.tag == "HigherBees" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            BeeMovement bees = other.gameObject.GetComponent<BeeMovement>();
            bees.isKilled = true;

            BeeHigherManager.Instance.StartCoroutine("SpawnBeeHigher", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.35f);
        }

        //ong tấn công lúc di chuyển lên xuống ở cuối cấp 3
        if (other.gameObject.tag == "UpdateBees" && !pm.onGround && rb.velocity.y < 0.1f)
        {
            UpdateBee bees = other.gameObject.GetComponent<UpdateBee>();
            bees.isKilled = true;

            // The killed bee's speed and borders are queued before its respawn starts.
            // UpdateBeesManager hands queued values to new bees in queue order, so this call must
            // come first, once for each SpawnUpBees.
            UpdateBeesManager.Instance.setParameters(bees.speedUp, bees.upBorder, bees.downBorder);
            UpdateBeesManager.Instance.StartCoroutine("SpawnUpBees", new Vector2(other.gameObject.transform.position.x, other.gameObject.transform.position.y));
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
            Destroy(other.gameObject, 0.35f);
        }

        //Boss đầu cuối
        if (other.gameObject.tag == "BossHead" && !pm.onGround)
        {
            // Looked up by tag on every head hit, so an object tagged FinalBoss carrying FinalBoss
            // must exist at that moment.
            finalBoss = GameObject.FindGameObjectWithTag("FinalBoss").GetComponent<FinalBoss>();
            // A head hit only needs the player to be airborne, with no velocity check. Each entry
            // costs the boss 10 health, and the boss is neither destroyed nor respawned here.
            finalBoss.health -= 10;
            finalBoss.isHit = true;
            rb.velocity = new Vector2(rb.velocity.x, bounce);

            SoundEffect.PlaySound("Hit_03");
        }
    }
}
