using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

// What the player does.
public class PlayerJobs
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test starts from a reset engine and
    /// shares no objects with another.
    /// </summary>
    public PlayerJobs() => Engine.Reset();

    [Fact]
    public void Run()
    {
        PlayerMovement player = Player();
        Hold(KeyCode.RightArrow, 0.5f);
        Assert.Equal(300, player.horizontalMove);
        Assert.Equal(6, player.GetComponent<Rigidbody2D>().velocity.x, 4);
        // Half a second at 6 units per second is 3. The bound of 2.5 leaves room for the first
        // steps of the run.
        Assert.True(player.transform.position.x > 2.5f);
        // Facing is the sign of localScale.x. Its size stays 10.75812 both ways.
        Assert.Equal(10.75812f, player.transform.localScale.x);
        Assert.Equal(300, player.GetComponent<Animator>().GetFloat("Speed"));

        Hold(KeyCode.LeftArrow, 0.5f);
        Assert.Equal(-6, player.GetComponent<Rigidbody2D>().velocity.x, 4);
        Assert.Equal(-10.75812f, player.transform.localScale.x);
        // Starting near 3, another half second to the left brings the player back below 0.5.
        Assert.True(player.transform.position.x < 0.5f);
    }

    [Fact]
    public void Jump()
    {
        PlayerMovement player = Player();
        var body = player.GetComponent<Rigidbody2D>();
        Play(0.1f);
        Engine.Press(KeyCode.Space);
        Play(0.04f);
        Assert.Equal(10, body.velocity.y, 0.2);
        Assert.True(player.dust.isPlaying);
        Assert.Equal("Jump_03", Sound.lastClip.name);
        Play(0.3f);
        Assert.True(player.transform.position.y > 2);

        float rising = body.velocity.y;
        // A second press in the air gives no new jump. The rise only keeps losing 0.196 per step.
        Engine.Release(KeyCode.Space);
        Engine.Press(KeyCode.Space);
        Play(0.02f);
        // Each 0.02 step with Space held takes 0.196 off the rise, which is 9.8 per second.
        // Released while rising, a step takes twice that, 0.392. Falling, a step takes 0.49, two
        // and a half times it.
        Assert.Equal(rising - 0.196, body.velocity.y, 0.01);
        Engine.Release(KeyCode.Space);
        rising = body.velocity.y;
        Play(0.02f);
        Assert.Equal(rising - 0.392, body.velocity.y, 0.01);
        Assert.True(Until(() => body.velocity.y < -1));
        float falling = body.velocity.y;
        Play(0.02f);
        Assert.Equal(falling - 0.49, body.velocity.y, 0.01);
        Play(2);
        Assert.True(player.onGround);
        // Once landed, the player rests at 0.51.
        Assert.Equal(0.51, player.transform.position.y, 0.01);
    }

    [Fact]
    public void PickUps()
    {
        PlayerMovement player = Player();
        // Gem, cherry and heart lie at 2, 4 and 6 along the run to the right, so they are picked
        // up in that order.
        GameObject gem = Make("Gem", 2, 0.5f, "Gem", 0.5f, 0.5f, true), cherry = Make("Cherry", 4, 0.5f, "Cherry", 0.5f, 0.5f, true);
        gem.AddComponent<Animator>();
        var feed = gem.AddComponent<GemScript>();
        cherry.AddComponent<Animator>();
        cherry.AddComponent<Cherry>();
        Make("Heart", 6, 0.5f, "ExtraLives", 0.5f, 0.5f, true);
        Engine.Press(KeyCode.RightArrow);
        Play(0.3f);
        Assert.Equal(10, player.scoreGem);
        Assert.Equal("X 10", player.gemScore.text);
        Assert.Equal("Collect_Point_00", Sound.lastClip.name);
        // The gem is not removed at once. It plays its feed first and is gone by 0.75 seconds in.
        Assert.True(feed.isFeed);
        Assert.NotNull(gem);
        Play(0.45f);
        Assert.True(gem == null);
        Assert.Equal("X 5", player.cherryScore.text);
        Play(0.4f);
        // The heart adds a life to the starting 3.
        Assert.Equal(4, player.lives);
        Assert.Equal("x4", player.playerLives.text);
    }

    [Fact]
    public void HurtAndRespawn()
    {
        PlayerMovement player = Player();
        Make("Spikes", 2, 0.5f, "Spikes", 0.5f, 1, true);
        Engine.Press(KeyCode.RightArrow);
        Assert.True(Until(() => player.isDie));
        Engine.Release(KeyCode.RightArrow);
        Assert.Equal(2, player.lives);
        // After the hit the player is knocked back left at 6 and revived at x 0 a quarter second
        // later.
        Play(0.02f);
        Assert.Equal(-6, player.GetComponent<Rigidbody2D>().velocity.x, 0.01);
        Play(0.25f);
        Assert.False(player.isDie);
        Assert.Equal(0, player.transform.position.x, 0.01);

        // Falling into FallDetect also costs one life and puts the player back on the ground at
        // 0.51.
        Make("FallDetect", 0, -5, "FallDetect", 10, 1, true);
        player.transform.position = new Vector3(0, -5);
        Play(0.04f);
        Assert.Equal(1, player.lives);
        Play(0.2f);
        Assert.Equal(0.51, player.transform.position.y, 0.05);

        // With one life left, a fall ends the game. The player is switched off and GameOver is
        // shown instead of a respawn.
        player.transform.position = new Vector3(0, -5);
        Play(0.04f);
        Assert.False(player.gameObject.activeSelf);
        Assert.True(GameObject.Find("GameOver").activeSelf);
    }

    [Fact]
    public void CheckPoints()
    {
        PlayerMovement player = Player();
        CheckPoint first = Flag("CheckPoint", 3), special = Flag("SpecialCheckPoint", 6);
        Add<FrogBossManager>(new GameObject("FrogBossManager"), "frogbossPrefab", Enemy<FrogBoss>("BossFrog", 0, 0, prefab: true).gameObject);
        Engine.Press(KeyCode.RightArrow);
        Assert.True(Until(() => first.isPass));
        Assert.Equal(3, player.respawnPoint.x);
        Assert.True(Until(() => special.isPass));
        Engine.Release(KeyCode.RightArrow);
        Assert.Equal(6, player.respawnPoint.x);
        // The boss frog comes about three seconds after the special flag: none at 2.9, and one
        // within the next 0.2.
        Play(2.9f);
        Assert.Equal(0, CountAt("BossFrog", 6, 1));
        Assert.True(Until(() => CountAt("BossFrog", 6, 1) == 1, 0.2f));
    }

    [Fact]
    public void Stomp()
    {
        PlayerMovement player = Player(0, 3);
        FrogMovement prefab = Enemy<FrogMovement>("Enemy", 0, 0, prefab: true);
        Add<FrogManager>(new GameObject("FrogManager"), "frogPrefab", prefab.gameObject);
        // Dropped from y 3 onto the frog, the player kills it, bounces up at about 8 and keeps all
        // 3 lives.
        FrogMovement frog = Object.Instantiate(prefab, new Vector2(0, 0.5f), default);
        Assert.True(Until(() => frog.isDie));
        Assert.Equal("Hit_03", Sound.lastClip.name);
        Assert.Equal(8, player.GetComponent<Rigidbody2D>().velocity.y, 0.3);
        Assert.Equal(3, player.lives);
        Play(0.4f);
        Assert.True(frog == null);
        // The replacement comes roughly 8 seconds after the kill, at the spot where the frog died.
        Play(7.5f);
        Assert.True(Until(() => CountAt("Enemy", 0, 0.5f) == 1, 0.2f));
    }

    [Fact]
    public void StompedUpdateBeeComesBackWithItsSpeedAndBorders()
    {
        Player(0, 4);
        UpdateBee prefab = Enemy<UpdateBee>("UpdateBees", 0, 0, prefab: true);
        Add<UpdateBeesManager>(new GameObject("UpdateBeesManager"), "beePrefabs", prefab);
        UpdateBee bee = Object.Instantiate(prefab, new Vector2(0, 1.5f), default);
        (bee.speedUp, bee.upBorder, bee.downBorder) = (1, 2, 1);
        Assert.True(Until(() => bee.isKilled));
        Play(3.1f);
        UpdateBee next = GameObject.FindGameObjectsWithTag("UpdateBees").Last().GetComponent<UpdateBee>();
        Assert.True(next != bee);
        Assert.Equal((1f, 2f, 1f), (next.speedUp, next.upBorder, next.downBorder));
    }
}
