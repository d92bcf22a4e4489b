using System;
using UnityEngine;
using Xunit;
using static Host;

// The rules the jobs rest on, each case once.
public class Rules
{
    /// <summary>
    /// Reset runs before every test, as xUnit makes a new instance each time.
    /// </summary>
    public Rules() => Engine.Reset();

    [Fact]
    public void OneDeathCostsOneLifeHoweverManyTouches()
    {
        PlayerMovement player = Player();
        Make("Spikes", 2, 0.5f, "Spikes", 0.5f, 1, true);
        // Spikes and saw overlap at x 2. Touching both in one death still takes a single life.
        Make("Saw", 2, 0.5f, "Saw", 0.5f, 1, true);
        Engine.Press(KeyCode.RightArrow);
        Assert.True(Until(() => player.isDie));
        Engine.Release(KeyCode.RightArrow);
        Play(0.1f);
        Assert.Equal(2, player.lives);
    }

    [Theory]
    [InlineData("Enemy", typeof(FrogMovement), "isDie")]
    [InlineData("Slug", typeof(Slug), "isKilled")]
    [InlineData("RollingSlug", typeof(RollingSlug), "isKilled")]
    [InlineData("SurroundingSlug", typeof(SurroundSlug), "isKilled")]
    [InlineData("GrassShopper", typeof(GrassShopper), "isKilled")]
    [InlineData("AGrassShopper", typeof(GrasshopperMovement), "isDie")]
    [InlineData("Opossum", typeof(Opossum), "isKilled")]
    [InlineData("OpossumOther", typeof(OpossumMovement), "isKilled")]
    [InlineData("OpossumTrigger", typeof(OpossumTrap), "isKilled")]
    [InlineData("Eagles", typeof(EagleMovement), "isKilled")]
    [InlineData("Bees", typeof(BeeMovement), "isKilled")]
    [InlineData("UpdateBees", typeof(UpdateBee), "isKilled")]
    public void AnEnemyHurtsOnlyWhileAlive(string tag, Type script, string killed)
    {
        PlayerMovement player = Player();
        GameObject enemy = Make(tag, 5, 0.5f, tag, 1, 1, true);
        MonoBehaviour behaviour = Add(enemy, script);
        // Disabled so the enemy's own movement does not run. Only its killed flag and position
        // matter here.
        behaviour.enabled = false;
        // A killed enemy laid right on the player does no harm.
        Set(behaviour, killed, true);
        enemy.transform.position = new Vector3(0, 0.5f);
        Play(0.1f);
        Assert.Equal(3, player.lives);
        Assert.False(player.isDie);

        Set(behaviour, killed, false);
        // Moved away and back so the live enemy makes a fresh touch, not one that began while it
        // was killed.
        enemy.transform.position = new Vector3(5, 0.5f);
        Play(0.04f);
        enemy.transform.position = new Vector3(0, 0.5f);
        Play(0.04f);
        Assert.Equal(2, player.lives);
        Assert.True(player.isDie);
    }

    [Fact]
    public void NoStompWhileOnTheGround()
    {
        PlayerMovement player = Player();
        FrogMovement frog = Enemy<FrogMovement>("Enemy", 2, 0.5f);
        Engine.Press(KeyCode.RightArrow);
        // Walking into the frog from the side hurts the player and leaves the frog alive.
        Assert.True(Until(() => player.isDie));
        Assert.False(frog.isDie);
        Assert.Equal(2, player.lives);
    }

    [Fact]
    public void ACheckPointIsPassedOnceAndTheSpecialOneCallsOneFrogBoss()
    {
        PlayerMovement player = Player();
        CheckPoint first = Flag("CheckPoint", 2), special = Flag("SpecialCheckPoint", 4);
        Add<FrogBossManager>(new GameObject("FrogBossManager"), "frogbossPrefab", Prefab("FrogBoss", "BossFrog", 1, 1, true));
        Hold(KeyCode.RightArrow, 1);
        // Walking back past the first flag leaves the respawn point at the special flag's 4, so a
        // passed flag is not passed again.
        Hold(KeyCode.LeftArrow, 1);
        Assert.True(player.transform.position.x < 2);
        Assert.Equal(4, player.respawnPoint.x);
        Hold(KeyCode.RightArrow, 1);
        // Crossing the special flag a second time still yields a single boss frog.
        Play(3);
        Assert.Equal(1, CountAt("BossFrog", 4, 1));
    }

    // Each stomp branch: the enemy killed without harm to the player, and a new one from its manager at its spot after its delay.
    [Theory]
    [InlineData("Slug", typeof(Slug), "isKilled", typeof(SlugManager), "slugPrefab", 5)]
    [InlineData("RollingSlug", typeof(RollingSlug), "isKilled", typeof(RollingSlugManage), "rollingSlugPrefab", 3)]
    [InlineData("SurroundingSlug", typeof(SurroundSlug), "isKilled", typeof(SurroundingSlugManage), "surroundingSlugPrefab", 3)]
    [InlineData("GrassShopper", typeof(GrassShopper), "isKilled", typeof(GrassShopperManager), "grassshopperPrefab", 8)]
    [InlineData("FirstGrassShopper", typeof(GrassShopper), "isKilled", typeof(FirstGSManager), "grassshopperPrefab", 8)]
    [InlineData("AGrassShopper", typeof(GrasshopperMovement), "isDie", typeof(ManageGrasshoppers), "grassshopperPrefab", 5)]
    [InlineData("Opossum", typeof(Opossum), "isKilled", typeof(OpossumManager), "opossumPrefab", 5)]
    [InlineData("OpossumOther", typeof(OpossumMovement), "isKilled", typeof(OpossumOtherManage), "opossumPrefab", 5)]
    [InlineData("BetweenOpossum", typeof(OpossumMovement), "isKilled", typeof(UnderOpossumManage), "opossumPrefab", 5)]
    [InlineData("Bees", typeof(BeeMovement), "isKilled", typeof(BeeManager), "beePrefabs", 3)]
    [InlineData("BeeOnTop", typeof(BeeMovement), "isKilled", typeof(BeesManagement), "beePrefabs", 3)]
    [InlineData("BeeRange", typeof(BeeMovement), "isKilled", typeof(BeesRangeManage), "beePrefabs", 3)]
    [InlineData("HigherBees", typeof(BeeMovement), "isKilled", typeof(BeeHigherManager), "beeHigherPrefabs", 3)]
    public void AStompKillsAndTheManagerBringsANewOneAfterItsDelay(string tag, Type script, string killed, Type manager, string prefabField, float delay)
    {
        PlayerMovement player = Player(0, 3);
        GameObject prefab = Prefab(tag, tag, 1, 1, true);
        // Disabled on the prefab, so every copy keeps still under the falling player.
        Add(prefab, script).enabled = false;
        Set(Add(new GameObject("Manager"), manager), prefabField, prefab);
        GameObject enemy = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0.5f), default);
        Assert.True(Until(() => Get<bool>(enemy.GetComponent<MonoBehaviour>(), killed)));
        Assert.Equal("Hit_03", Sound.lastClip.name);
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > 7);
        // The spot is checked just before and just after the delay, counted from when the kill was
        // seen. It is empty 0.06 s early and holds one new enemy by 0.04 s late.
        Play(delay - 0.06f);
        Assert.True(enemy == null);
        Assert.Equal(3, player.lives);
        Assert.Equal(0, CountAt(tag, 0, 0.5f));
        Play(0.1f);
        Assert.Equal(1, CountAt(tag, 0, 0.5f));
    }
}
