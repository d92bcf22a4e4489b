using System.Linq;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Host;

// The world: platforms, camera, the final boss, event spawns, doors, cage, sounds, signs.
public class WorldJobs
{
    public WorldJobs() => Engine.Reset();

    [Fact]
    public void MovingPlatformCarriesThePlayerUntilItLeavesOrDies()
    {
        // The player starts just above the platform top, so it lands on it in the first frames.
        PlayerMovement player = Player(3, 2.01f);
        GameObject platform = Make("Platform", 3, 1.25f, "MovingPlatform", 1, 0.625f);
        platform.transform.localScale = new Vector3(2.4f, 0.8f, 1);
        platform.AddComponent<Rigidbody2D>().isKinematic = true;
        Add<VerticalPlatform>(platform, "upBorder", 3f, "downBorder", 1f, "speedUp", 1f);
        Play(0.1f);
        Assert.True(player.transform.parent == platform.transform);
        // While parented, the player's local scale is its world scale divided by the platform's
        // (2.4, 0.8). Multiplying back gives the usual 10.75812 by 11.26622.
        Assert.Equal(11.26622f, player.transform.localScale.y * 0.8f, 0.001);
        Hold(KeyCode.LeftArrow, 0.04f);
        Assert.Equal(-10.75812f, player.transform.localScale.x * 2.4f, 0.001);
        Play(1);
        Assert.True(player.transform.parent == platform.transform);
        // While carried, the player's centre stays 0.76 above the platform's as the platform
        // moves.
        Assert.Equal(platform.transform.position.y + 0.76, player.transform.position.y, 0.03);
        // Walking off for a second unparents the player and returns its local scale to the world
        // values, still facing left.
        Hold(KeyCode.LeftArrow, 1);
        Assert.Null(player.transform.parent);
        Assert.Equal((-10.75812f, 11.26622f), (player.transform.localScale.x, player.transform.localScale.y));
        Assert.False(player.onPlaform);

        player.transform.position = platform.transform.position + new Vector3(0, 0.77f);
        Play(0.1f);
        Assert.True(player.onPlaform);
        // A spike placed on the carried player kills it, and the death also unparents it.
        Make("Spikes", 3, platform.transform.position.y + 0.8f, "Spikes", 0.5f, 0.5f, true);
        Play(0.04f);
        Assert.True(player.isDie);
        Assert.Null(player.transform.parent);
    }

    [Fact]
    public void CameraFollowsPastItsThresholdSnapsBackAfterADeathAndMovesWithTheBoss()
    {
        PlayerMovement player = Player();
        GameObject boss = Make("FinalBoss", 20, 5, "FinalBoss");
        CameraController view = Camera.main.GetComponent<CameraController>();
        (view.offset, view.offsetSmoothing) = (new Vector2(8, 4), 1);
        // The first tenth of a second stays inside the camera's threshold, so the camera does not
        // move.
        Hold(KeyCode.RightArrow, 0.1f);
        Assert.Equal(0, view.transform.position.x);
        Engine.Press(KeyCode.RightArrow);
        Play(0.5f);
        float step = view.transform.position.x;
        Play(0.02f);
        // Past the threshold the camera moves 0.12 per 0.02 s, which matches the player's 6 units
        // per second.
        Assert.Equal(0.12, view.transform.position.x - step, 0.001);

        Make("Spikes", 6, 0.5f, "Spikes", 0.5f, 1, true);
        Assert.True(Until(() => player.isDie));
        Engine.Release(KeyCode.RightArrow);
        // During death the smoothing rises to 100 so the camera snaps back to the respawned
        // player. Moving again, here with D, sets it to 10.
        Assert.Equal(100, view.offsetSmoothing);
        Assert.True(Until(() => !player.isDie));
        Play(0.1f);
        Assert.InRange(view.transform.position.x - player.transform.position.x, -0.89, 0.89); // back within its threshold
        Hold(KeyCode.D, 0.02f);
        Assert.Equal(10, view.offsetSmoothing);

        // With isTrigger set, the camera rides with the boss. No frame runs between moving the
        // boss and the checks, yet the camera has moved by the same 5 and 1.
        view.isTrigger = true;
        Play(0.02f);
        Vector3 before = view.transform.position;
        boss.transform.position += new Vector3(5, 1);
        Assert.Equal(before.x + 5, view.transform.position.x, 0.001);
        Assert.Equal(before.y + 1, view.transform.position.y, 0.001);
    }

    [Fact]
    public void FinalBoss()
    {
        PlayerMovement player = Player(150, 143.8f, 143.29f);
        GameObject bar = new GameObject("HealthBar");
        bar.AddComponent<RectTransform>();
        Slider healthBar = bar.AddComponent<Slider>();
        for (int i = 0; i < 3; i++) Make("Part", 0, 0, parent: bar.transform).AddComponent<RectTransform>();
        GameObject rabbit = new GameObject("Bunny");
        rabbit.AddComponent<Animator>();
        Bunny bunny = rabbit.AddComponent<Bunny>();
        GameObject theme = new GameObject("BossTheme");
        AudioSource music = theme.AddComponent<AudioSource>();
        theme.AddComponent<BossTheme>();
        Add<ObjectManager>(new GameObject("ObjectManager"), "objectPrefab", Prefab("Block", "BlockObject"));
        Add<VerticalPlatformManager>(new GameObject("VerticalPlatformManager"), "platformPrefabs", Prefab("Step", "FinalPlatform").AddComponent<FinalPlatform>());
        GameObject body = Make("FinalBoss", 156, 200, "FinalBoss");
        body.transform.localScale = new Vector3(17, 16, 1);
        Animator animator = body.AddComponent<Animator>();
        FinalBoss boss = Add<FinalBoss>(body, "healthBar", healthBar, "height", 200f, "moveSpeed", 4f);
        // Child sizes are divided by the body's scale (17, 16), so in the world the head is 1 by
        // 0.5 and the attack range 3 by 2.
        Make("Head", 156, 201, "BossHead", 1 / 17f, 0.5f / 16, true, body.transform);
        Make("RangeAttack", 156, 200, "Untagged", 3 / 17f, 2 / 16f, true, body.transform).AddComponent<RangeAttack>();
        Add<TriggerBoss>(Make("TriggerBoss", 152, 144.5f, "Untagged", 1, 2, true), "healthBar", healthBar);
        CameraController view = Camera.main.GetComponent<CameraController>();

        Engine.Press(KeyCode.RightArrow);
        // Reaching TriggerBoss at 152 starts the fight. The camera is tied to the boss, the boss
        // music plays, the bar is sized 160 with its third part 100, and the bunny changes.
        Assert.True(Until(() => view.isTrigger));
        Engine.Release(KeyCode.RightArrow);
        Assert.True(player.following);
        Assert.Equal("BossTrack", music.lastClip.name);
        Assert.Equal(160, bar.GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(100, bar.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta.x);
        Assert.True(bunny.isChange);
        Assert.Equal((164.9f, 201.3f), (view.transform.position.x, view.transform.position.y));

        // The drop lands the boss at 143.79. A little later the camera is let go and health is
        // full at 100.
        State(new Boss_drop(), animator, 2);
        Assert.Equal(143.79f, body.transform.position.y);
        Play(1.1f);
        Assert.Equal(100, healthBar.value);
        Assert.False(view.isTrigger);
        Assert.Null(view.transform.parent);
        Assert.Equal(0, CountAt("BlockObject", 120.41f, 150.5f));

        State(new Boss_move(), animator, 0.5f);
        // Boss_move walks at moveSpeed 4, so half a second takes the boss from 156 to 154.
        // Boss_run is faster: 1.8 in 0.3 s, or 6 per second.
        Assert.Equal(154, body.transform.position.x, 0.01);
        State(new Boss_run(), animator, 0.3f);
        Assert.Equal(152.2, body.transform.position.x, 0.01);
        // Standing at the boss's x on the ground sets attack, and the chase state then raises the
        // Attack parameter.
        player.transform.position = new Vector3(152.2f, 143.8f);
        Play(0.04f);
        Assert.True(boss.attack);
        var chase = new Boss_move();
        chase.OnStateEnter(animator, default, 0);
        chase.OnStateUpdate(animator, default, 0);
        Assert.True(animator.GetBool("Attack"));

        // Ten stomps of 10 each empty the 100 health. isHit holds only while health stays above 0,
        // and isAngry holds from 50 down, which picks Boss_hurt over Boss_hit. The hurt state
        // stops the boss while it runs and gives back speed 4 on exit. The player steps away
        // before each next drop onto the head.
        for (int stomp = 1; stomp <= 10; stomp++)
        {
            player.transform.position = new Vector3(152.2f, 147);
            Assert.True(Until(() => boss.health == 100 - 10 * stomp, 1));
            Assert.Equal(boss.health > 0, boss.isHit);
            Assert.Equal(boss.isAngry, boss.health <= 50);
            StateMachineBehaviour hurt = boss.isAngry ? new Boss_hurt() : new Boss_hit();
            hurt.OnStateEnter(animator, default, 0);
            hurt.OnStateUpdate(animator, default, 0);
            Assert.Equal(0, boss.moveSpeed);
            hurt.OnStateExit(animator, default, 0);
            Assert.Equal(4, boss.moveSpeed);
            Assert.False(boss.isHit);
            player.transform.position = new Vector3(140, 143.8f);
            Play(0.04f);
        }
        State(new Boss_angry(), animator, 0.04f);
        Assert.True(boss.passAngry);
        State(new Boss_jump(), animator, 0.1f);
        // Boss_jump lifts the boss by 2 in a tenth of a second.
        Assert.Equal(145.79, body.transform.position.y, 0.01);
        Assert.True(boss.isKilled);
        State(new Boss_die(), animator, 0.1f);
        // Dying empties the bar, stops the music and removes the boss within 2 seconds. Its
        // platforms are then placed.
        Assert.Equal(0, bar.GetComponent<RectTransform>().sizeDelta.x);
        Assert.False(music.isPlaying);
        Play(2);
        Assert.True(boss == null);
        // The 36 numbers are 18 x, y pairs, with one platform at each. The tag count of 19 is one
        // more than these spots.
        float[] steps = { 139.76f, 143.35f, 145.72f, 146.72f, 151.81f, 149.65f, 157.89f, 152.6f, 163.71f, 155.6f, 157.75f, 158.64f, 151.81f, 161.64f,
            145.72f, 164.64f, 139.76f, 167.56f, 145.72f, 170.64f, 151.81f, 173.64f, 157.75f, 176.64f, 163.71f, 179.63f, 157.75f, 184.69f,
            151.81f, 187.62f, 145.72f, 190.34f, 151.81f, 193.65f, 157.75f, 196.64f };
        Assert.Equal(19, GameObject.FindGameObjectsWithTag("FinalPlatform").Length);
        for (int i = 0; i < steps.Length; i += 2) Assert.Equal(1, CountAt("FinalPlatform", steps[i], steps[i + 1]));
    }

    [Fact]
    public void EventSpawnsComeOnce()
    {
        PlayerMovement player = Player();
        Make("GemTrigger", 2, 0.5f, "Untagged", 0.5f, 1, true).AddComponent<GemTrigger>();
        Make("SpawnOpossumBoss", 4, 0.5f, "Untagged", 0.5f, 1, true).AddComponent<SpawnOpossumBoss>();
        Make("SpawnRockSpike", 6, 0.5f, "Untagged", 0.5f, 1, true).AddComponent<SpawnRockSpike>();
        Add<OpossumTrigger>(new GameObject("OpossumTrigger"), "opossumPrefab", Enemy<OpossumTrap>("OpossumTrigger", 0, 0, prefab: true).gameObject);
        Add<ManageOpossumBoss>(new GameObject("ManageOpossumBoss"), "opossumBossPrefab", Enemy<OpossumBoss>("OpossumBoss", 0, 0, prefab: true).gameObject);
        Grid grid = new GameObject("Grid").AddComponent<Grid>();
        Add<RockSpikeManager>(new GameObject("RockSpikeManager"), "grid", grid, "rockSpikePrefab", Prefab("RockSpike", "RockSpike"));
        Hold(KeyCode.RightArrow, 1.2f);
        Hold(KeyCode.LeftArrow, 1.2f);
        // Walking right and back crosses each trigger twice, yet each spawn must be found at its
        // spot once.
        Assert.True(Until(() => CountAt("OpossumTrigger", 872.17f, 6.81f) == 1 && CountAt("OpossumTrigger", 855.18f, 6.81f) == 1, 1.5f));
        Assert.True(Until(() => CountAt("OpossumBoss", 709.9f, 45.05f) == 1 && CountAt("OpossumBoss", 818.9f, 45.05f) == 1, 1.5f));
        Assert.True(Until(() => CountAt("RockSpike", 1457.99f, -19.8f) == 1, 1.5f));
        // The rock spike is placed under the grid.
        Assert.True(GameObject.FindGameObjectsWithTag("RockSpike").Last().transform.parent == grid.transform);
        // The totals after three more seconds show the second crossing spawned nothing more.
        Play(3);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("OpossumBoss").Length);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("RockSpike").Length);
    }

    [Fact]
    public void DoorOpensOnUpAndLoadsItsSceneAndGameOverUIReloadsOrQuits()
    {
        Player();
        Text prompt = new GameObject("Prompt").AddComponent<Text>();
        Animator transition = new GameObject("Transition").AddComponent<Animator>();
        Door door = Add<Door>(Make("Door", 2, 0.5f, "Untagged", 0.5f, 1, true), "open", prompt, "sceneName", "Level2", "transitionAnim", transition);
        Engine.Press(KeyCode.RightArrow);
        Assert.True(Until(() => door.enter));
        Engine.Release(KeyCode.RightArrow);
        Assert.Equal("Press Up to open", prompt.text);
        Play(1);
        // After a second inside, the prompt is empty and Up does nothing. The door only opens
        // after walking out and in again.
        Assert.Equal("", prompt.text);
        Hold(KeyCode.UpArrow, 0.02f);
        Assert.False(transition.GetBool("end"));

        Hold(KeyCode.LeftArrow, 0.3f);
        Engine.Press(KeyCode.RightArrow);
        Assert.True(Until(() => door.enter));
        Engine.Release(KeyCode.RightArrow);
        Hold(KeyCode.UpArrow, 0.02f);
        Assert.Equal("Open_01", Sound.lastClip.name);
        Assert.True(transition.GetBool("end"));
        // The door is removed between 0.9 and 1.04 seconds after Up, when Level2 becomes the
        // active scene.
        Play(0.9f);
        Assert.True(door != null);
        Play(0.14f);
        Assert.True(door == null);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);

        GameOverUI menu = new GameObject("GameOverUI").AddComponent<GameOverUI>();
        // Retry reloads the active scene, which drops the menu. Quit goes to MenuScene.
        menu.Retry();
        Assert.True(menu == null);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        new GameObject("GameOverUI").AddComponent<GameOverUI>().Quit();
        Assert.Equal("MenuScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CageOpensOnUpAndTheTimelineHoldsThePlayerBackWhileTheIntroPlays()
    {
        PlayerMovement player = Player();
        GameObject rabbit = new GameObject("Bunny");
        rabbit.AddComponent<Animator>();
        Bunny bunny = rabbit.AddComponent<Bunny>();
        bunny.isChange = true;
        GameObject cage = Make("Cage", 2, 0.5f, "Untagged", 0.5f, 1, true);
        PlayableDirector timeline = cage.AddComponent<PlayableDirector>();
        GameObject[] icons = { new GameObject("GemIcon"), new GameObject("CherryIcon"), new GameObject("PlayerIcon") };
        Text prompt = new GameObject("Prompt").AddComponent<Text>();
        Add<Cage>(cage, "open", prompt, "gemIcon", icons[0], "cherryIcon", icons[1], "playerIcon", icons[2]);
        Engine.Press(KeyCode.RightArrow);
        Assert.True(Until(() => prompt.text == "Press Up to open"));
        Engine.Release(KeyCode.RightArrow);
        Hold(KeyCode.UpArrow, 0.02f);
        Assert.Equal("Open_01", Sound.lastClip.name);
        // Up at the cage plays the open sound, starts the cage timeline, ends the bunny's change
        // and hides the three icons.
        Assert.Equal(PlayState.Playing, timeline.state);
        Assert.False(bunny.isChange);
        Assert.All(icons, icon => Assert.False(icon.activeSelf));

        Animator fox = player.GetComponent<Animator>();
        var controller = new RuntimeAnimatorController();
        fox.runtimeAnimatorController = controller;
        var intro = new GameObject("Intro").AddComponent<PlayableDirector>();
        intro.Play();
        Add<TimelineManager>(new GameObject("TimelineManager"), "playerAnimator", fox, "director", intro, "bunny", rabbit);
        // While the intro plays, the fox's controller is taken away and the bunny is shown. Once
        // it stops, the same controller comes back and the bunny is hidden.
        Play(0.5f);
        Assert.Null(fox.runtimeAnimatorController);
        Assert.True(rabbit.activeSelf);
        intro.Stop();
        Play(0.02f);
        Assert.Same(controller, fox.runtimeAnimatorController);
        Assert.False(rabbit.activeSelf);
    }

    [Fact]
    public void SoundsPlayTheirClips()
    {
        PlayerMovement player = Player();
        GameObject theme = new GameObject("BossTheme");
        AudioSource music = theme.AddComponent<AudioSource>();
        theme.AddComponent<BossTheme>();
        GameObject sawSound = new GameObject("SawSound");
        AudioSource saw = sawSound.AddComponent<AudioSource>();
        sawSound.AddComponent<SawSoundManager>();
        Make("SawSoundOn", 2, 0.5f, "Untagged", 0.5f, 1, true).AddComponent<SawSoundOn>();
        Make("SawSoundOff", 4, 0.5f, "Untagged", 0.5f, 1, true).AddComponent<SawSoundOff>();
        Play(0.02f);
        foreach (string clip in new[] { "Collect_Point_00", "Jump_03", "Open_01", "Hit_03" })
        {
            SoundEffect.PlaySound(clip);
            Assert.Equal(clip, Sound.lastClip.name);
        }
        BossTheme.PlayTheme();
        Assert.Equal("BossTrack", music.lastClip.name);
        Assert.True(music.isPlaying);
        BossTheme.StopTheme();
        Assert.False(music.isPlaying);
        Engine.Press(KeyCode.RightArrow);
        // The saw sound plays between the SawSoundOn box at 2 and the SawSoundOff box at 4.
        Assert.True(Until(() => saw.isPlaying));
        Assert.True(Until(() => !saw.isPlaying));
    }

    [Fact]
    public void InstructionSignShowsWhileSomethingIsInside()
    {
        Player();
        GameObject sign = new GameObject("Sign");
        sign.SetActive(false);
        Add<InstructionSign>(Make("Board", 2, 0.5f, "Untagged", 0.5f, 1, true), "sign", sign);
        Engine.Press(KeyCode.RightArrow);
        // The sign shows only while the player is inside the board at 2, and hides once the player
        // walks past.
        Assert.True(Until(() => sign.activeSelf));
        Assert.True(Until(() => !sign.activeSelf));
    }
}
