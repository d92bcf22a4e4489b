using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Host;

// Enemies move, traps spring, platforms crumble.
public class EnemyJobs
{
    public EnemyJobs() => Engine.Reset();

    // One hop lands short of the edge; the next would carry it off, so it turns in the air and lands back on the floor.
    static void Hops<T>(string animationEvent) where T : MonoBehaviour, new()
    {
        Engine.Reset();
        Floor(-2, 2);
        T hopper = Enemy<T>("Enemy", 1.5f, 0.5f);
        Set(hopper, "speed", 3f);
        Set(hopper, "jumpHigh", 4f);
        Set(hopper, "distance", 2f); // reaches the floor through the whole hop
        Set(hopper, "groundLayer", (LayerMask)(1 << Ground));
        Play(0.1f);
        hopper.gameObject.SendMessage(animationEvent);
        Assert.Equal(4, hopper.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(hopper.GetComponent<Animator>().GetBool("isJump"));
        Play(1);
        float landedAt = hopper.transform.position.x;
        Assert.InRange(landedAt, -1.4, 0);
        Assert.Equal(0, hopper.transform.eulerAngles.y);
        hopper.gameObject.SendMessage(animationEvent);
        Play(1);
        Assert.Equal(180, Math.Abs(hopper.transform.eulerAngles.y));
        Assert.True(hopper.transform.position.x > landedAt);
        Assert.Equal(0.5, hopper.transform.position.y, 0.01);
    }

    [Fact]
    public void FrogsAndGrasshopperHopOnTheirAnimationEventAndTurnAtAnEdge()
    {
        Hops<FrogMovement>("Jump");
        Hops<FrogBoss>("Jump");
        Hops<GrasshopperMovement>("Move");
    }

    [Fact]
    public void GrassShopperHopsBetweenItsBorders()
    {
        Floor(-20, 20);
        GrassShopper hopper = Enemy<GrassShopper>("GrassShopper", 0, 0.5f, scale: 6);
        (hopper.jumpLength, hopper.jumpHigh, hopper.ground) = (3, 4, 1 << Ground);
        Set(hopper, "leftBorder", -6f);
        Set(hopper, "rightBorder", 6f);
        Play(0.5f);
        var facing = new List<bool>();
        for (int hop = 0; hop < 12; hop++)
        {
            bool left = hopper.facingLeft;
            if (facing.Count == 0 || facing[^1] != left) facing.Add(left);
            hopper.gameObject.SendMessage("Move");
            if (left == hopper.facingLeft) Assert.Equal(left ? 6 : -6, hopper.transform.localScale.x);
            Play(1);
            Assert.InRange(hopper.sideDetection.position.x, -10, 10);
        }
        Assert.Equal(new[] { true, false, true }, facing.GetRange(0, 3));
    }

    static void Walks<T>() where T : MonoBehaviour, new()
    {
        Engine.Reset();
        Floor(-3, 3);
        T walker = Enemy<T>("Slug", 0, 0.5f);
        Set(walker, "speed", 2f);
        Set(walker, "distance", 1f);
        (float left, float right) = Span(() => walker.transform.position.x, 8);
        Assert.InRange(left, -3, -2);
        Assert.InRange(right, 2, 3);
    }

    [Fact]
    public void SlugSawTrapAndOpossumWalkAndTurnAtAnEdge()
    {
        Walks<Slug>();
        Walks<SawTrap>();
        Walks<Opossum>();
    }

    static void Flies<T>(string tag, float scale) where T : MonoBehaviour, new()
    {
        Engine.Reset();
        Player(20);
        T flyer = Enemy<T>(tag, 0, 2, scale: scale);
        Set(flyer, "upBorder", 3f);
        Set(flyer, "downBorder", 1f);
        Set(flyer, "speedUp", 2f);
        (float low, float high) = Span(() => flyer.transform.position.y, 4);
        Assert.InRange(low, 0.9f, 1.6f);
        Assert.InRange(high, 2.4f, 3.1f);
        Assert.True(flyer.transform.localScale.x < 0);
    }

    [Fact]
    public void EagleAndBeesFlyBetweenTheirBordersFacingThePlayer()
    {
        Flies<EagleMovement>("Eagles", 10);
        Flies<BeeMovement>("Bees", 8);
        Flies<UpdateBee>("UpdateBees", 8);
    }

    // The corners in the order the crawler's script names them, round a square from (0, 0) to (6, 6).
    static void Crawls<T>(params (string name, float x, float y)[] corners) where T : MonoBehaviour, new()
    {
        Engine.Reset();
        foreach ((string name, float x, float y) in corners) Make(name, x, y);
        T crawler = Enemy<T>("Slug", 6, 6);
        Set(crawler, "moveSpeed", 5f);
        var visited = new List<int>();
        for (int frame = 0; frame < 500; frame++)
        {
            Engine.Frame();
            int near = Array.FindIndex(corners, c => Vector2.Distance(crawler.transform.position, new Vector2(c.x, c.y)) < 1.5f);
            if (near >= 0 && (visited.Count == 0 || visited[^1] != near)) visited.Add(near);
        }
        Assert.True(visited.Count >= 6);
        for (int i = 1; i < visited.Count; i++) Assert.Equal((visited[i - 1] + 1) % 4, visited[i]);
    }

    [Fact]
    public void RollingSlugAndSurroundSlugCrawlRoundTheirFourCorners()
    {
        Crawls<RollingSlug>(("TopLeftEdge", 0, 6), ("BottomLeftEdge", 0, 0), ("BottomRightEdge", 6, 0), ("TopRightEdge", 6, 6));
        Crawls<SurroundSlug>(("TopLeftCorner", 0, 6), ("TopRightCorner", 6, 6), ("BottomRightCorner", 6, 0), ("BottomLeftCorner", 0, 0));
    }

    static void Bobs<T>() where T : MonoBehaviour, new()
    {
        Engine.Reset();
        T mover = Add<T>(Make(typeof(T).Name, 0, 2), "upBorder", 3f, "downBorder", 1f, "speedUp", 2f);
        (float low, float high) = Span(() => mover.transform.position.y, 4);
        Assert.InRange(low, 0.95f, 1);
        Assert.InRange(high, 3, 3.05f);
    }

    [Fact]
    public void VerticalSawPlatformAndRockSpikeMoveBetweenTheirBorders()
    {
        Bobs<VerticalSaw>();
        Bobs<VerticalPlatform>();
        Bobs<RockSpike>();
    }

    [Fact]
    public void RockHeadFallsRaisesDustAndRisesWhenTheOtherIsDown()
    {
        Floor(-5, 5);
        RockHead Rock(float x, float y, bool up)
        {
            GameObject rock = Make("RockHead", x, y);
            rock.AddComponent<Animator>();
            return Add<RockHead>(rock, "upBorder", 6f, "downBorder", -1f, "speedUp", 1f, "isUp", up, "groundLayer", (LayerMask)(1 << Ground),
                "leftDust", rock.AddComponent<ParticleSystem>(), "rightDust", new GameObject("Dust").AddComponent<ParticleSystem>());
        }
        RockHead falling = Rock(-2, 2, false), rising = Rock(2, 5, true);
        (falling.otherRock, rising.otherRock) = (rising, falling);
        Play(0.4f);
        Assert.True(falling.onGround);
        Assert.True(falling.leftDust.isPlaying && falling.rightDust.isPlaying);
        Assert.False(falling.isUp);
        Assert.True(Until(() => !rising.isUp, 1));
        Play(0.3f);
        Assert.True(falling.isUp);
        Assert.True(falling.transform.position.y > 0.8f);
    }

    [Fact]
    public void FallDetectKeepsUnderThePlayerAheadOfItsFacing()
    {
        PlayerMovement player = Player();
        GameObject pit = Make("FallDetect", 0, -5, "FallDetect", 4, 1, true);
        Add<FallDetect>(pit, "player", player.gameObject, "offset", 2f, "offsetSmoothing", 5f);
        Hold(KeyCode.RightArrow, 1);
        Play(1.5f);
        Assert.Equal(player.transform.position.x + 2, pit.transform.position.x, 0.1);
        Assert.Equal(-5, pit.transform.position.y);
        Hold(KeyCode.LeftArrow, 0.1f);
        Play(1.5f);
        Assert.Equal(player.transform.position.x - 2, pit.transform.position.x, 0.1);
    }

    // A trap with its range as a child, beside another of its name: the player is put in, out and in again, and the trap keeps its cool-down.
    static void Springs<TTrap, TRange>(string shut, float coolDown) where TTrap : MonoBehaviour, new() where TRange : MonoBehaviour, new()
    {
        Engine.Reset();
        PlayerMovement player = Player();
        GameObject twin = Make(typeof(TTrap).Name, 20, 0.5f); // another trap of the same name
        twin.AddComponent<Animator>();
        twin.AddComponent<TTrap>();
        GameObject trap = Make(typeof(TTrap).Name, 5, 0.5f);
        trap.AddComponent<Animator>();
        TTrap script = trap.AddComponent<TTrap>();
        Make("Range", 5, 0.5f, "Untagged", 1, 1, true, trap.transform).AddComponent<TRange>();
        void Visit(float x)
        {
            player.transform.position = new Vector3(x, 0.51f);
            Play(0.04f);
        }
        Visit(5);
        Assert.True(Get<bool>(script, shut));
        Assert.True(trap.GetComponent<Animator>().GetBool(shut));
        Visit(0);
        Assert.False(Get<bool>(script, shut));
        Visit(5);
        Assert.False(Get<bool>(script, shut));
        Visit(0);
        Play(coolDown);
        Visit(5);
        Assert.True(Get<bool>(script, shut));
    }

    [Fact]
    public void BearTrapAndPiranhaSpringOnThePlayerInRangeAfterTheirCoolDown()
    {
        Springs<BearTrap, TrapActive>("isClose", 3);
        Springs<Piranha, AttackRange>("isAttack", 0.5f);
    }

    [Fact]
    public void DropTrapDropsBreaksAndComesBack()
    {
        PlayerMovement player = Player();
        GameObject prefab = Prefab("DropTrap", "DropTraps");
        prefab.AddComponent<Rigidbody2D>().isKinematic = true;
        prefab.AddComponent<Animator>();
        Add<DropTrap>(prefab, "dust", prefab.AddComponent<ParticleSystem>());
        Make("DropTrigger", 0, -2, "Untagged", 1, 3, true, prefab.transform).AddComponent<DropTrigger>();
        Add<DropTrapManage>(new GameObject("DropTrapManage"), "dropTrapPrefab", prefab);
        DropTrap trap = UnityEngine.Object.Instantiate(prefab.GetComponent<DropTrap>(), new Vector2(3, 4), default);
        Engine.Press(KeyCode.RightArrow);
        Assert.True(Until(() => trap.isDrop));
        Engine.Release(KeyCode.RightArrow);
        Assert.True(trap.dust.isPlaying);
        Play(0.1f);
        Assert.False(trap.rb.isKinematic);
        Assert.True(Until(() => trap.isHit));
        Assert.Equal("Hit_03", Sound.lastClip.name);
        Play(0.3f);
        Assert.True(trap.isDestroy);
        Play(0.3f);
        Assert.True(trap == null);
        Assert.True(Until(() => CountAt("DropTraps", 3, 4) == 1, 3));
    }

    // The platform is stepped on by the object its script names at once; it drops, goes, and comes back after 3 s.
    static void Crumbles<T, TManager>(string stepper, string prefabField, float drop, float gone) where T : MonoBehaviour, new() where TManager : MonoBehaviour, new()
    {
        Engine.Reset();
        GameObject prefab = Prefab("Platform", "Platform", 2, 0.5f);
        prefab.AddComponent<Rigidbody2D>().isKinematic = true;
        prefab.AddComponent<T>();
        Add<TManager>(new GameObject("Manager"), prefabField, prefab);
        T platform = UnityEngine.Object.Instantiate(prefab.GetComponent<T>(), new Vector2(0, 2), default);
        Make(stepper, 0, 2.755f, "Untagged", 1, 1).AddComponent<Rigidbody2D>();
        Play(drop - 0.04f);
        Assert.True(platform.GetComponent<Rigidbody2D>().isKinematic);
        Play(0.08f);
        Assert.False(platform.GetComponent<Rigidbody2D>().isKinematic);
        Play(gone - drop - 0.08f);
        Assert.True(platform != null);
        Play(0.08f);
        Assert.True(platform == null);
        Play(2.94f - gone);
        Assert.Equal(0, CountAt("Platform", 0, 2));
        Play(0.08f);
        Assert.Equal(1, CountAt("Platform", 0, 2));
    }

    [Fact]
    public void CrumblingPlatformsFallGoAndComeBack()
    {
        Crumbles<FallingPlatform, PlatformManager>("Player", "platformPrefab", 0.2f, 2);
        Crumbles<Brick, PlatformManager>("Cat", "platformPrefab", 0.5f, 2);
        Crumbles<FallingBlock, BlockManager>("Player", "blockPrefab", 0.2f, 1);
        Crumbles<LeftBranch, LeftBranchManager>("Player", "leftBranchesPrefab", 0.5f, 0.75f);
        Crumbles<RightBranch, RightBranchesManager>("Player", "rightBranchesPrefab", 0.5f, 0.75f);
    }
}
