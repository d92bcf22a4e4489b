// The host's part, as Unity's scene would hold it, for one short stretch of level: the ground with a pit
// at its end, the player, a gem, a cherry, a checkpoint and a frog. It presses keys, runs frames and prints
// what the scripts did; all the game's rules are the scripts' own.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

const int GroundLayer = 8;

GameObject Make(string name, float x, float y, string tag = "Untagged", float width = 0, float height = 0, bool trigger = false)
{
    var made = new GameObject(name) { tag = tag };
    made.transform.position = new Vector3(x, y);
    if (width > 0)
    {
        var box = made.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }
    return made;
}

// Sets a serialized field, private or not, as Unity's serializer does.
void Set(object target, string field, object value) =>
    target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

bool Until(Func<bool> done)
{
    for (int frame = 0; frame < 1000 && !done(); frame++) Engine.Frame();
    return done();
}

// The ground, from x -5 to 30, then the pit with FallDetect under it.
GameObject ground = Make("Ground", 12.5f, -0.5f, "Ground", 35, 1);
ground.layer = GroundLayer;

// The player: body, box, animator, footstep sound, dust, HUD, game-over UI, and its feet for stomping.
GameObject player = Make("Player", 0, 0.51f, "Player", 0.09f, 0.09f);
player.transform.localScale = new Vector3(10.75812f, 11.26622f, 1);
var body = player.AddComponent<Rigidbody2D>();
player.AddComponent<Animator>();
player.AddComponent<AudioSource>();
GameObject hud = new GameObject("HUD"), gameOver = new GameObject("GameOverUI");
gameOver.SetActive(false);
gameOver.AddComponent<GameOverUI>();
var movement = player.AddComponent<PlayerMovement>();
Set(movement, "gameoverUI", gameOver);
movement.gemScore = hud.AddComponent<Text>();
movement.cherryScore = hud.AddComponent<Text>();
movement.playerLives = hud.AddComponent<Text>();
movement.dust = new GameObject("Dust").AddComponent<ParticleSystem>();
movement.groundLayer = 1 << GroundLayer;
movement.colliderOffset = new Vector3(0.4f, 0);
movement.knockBack = 3;
movement.knockBackLength = 1;
GameObject feet = Make("Feet", 0, -0.23f, "Untagged", 0.06f, 0.03f, true);
feet.transform.SetParent(player.transform);
feet.transform.localScale = new Vector3(1, 1, 1);
feet.AddComponent<Stomping>().bounce = 8;

GameObject view = Make("Main Camera", 0, 0.51f, "MainCamera");
view.AddComponent<Camera>();
view.AddComponent<CameraController>();
GameObject sound = new GameObject("Sound");
sound.AddComponent<AudioSource>();
sound.AddComponent<SoundEffect>();
new GameObject("ManageRespawn").AddComponent<ManageRespawn>();

GameObject gem = Make("Gem", 4, 0.5f, "Gem", 0.5f, 0.5f, true);
gem.AddComponent<Animator>();
gem.AddComponent<GemScript>();
GameObject cherry = Make("Cherry", 7, 0.5f, "Cherry", 0.5f, 0.5f, true);
cherry.AddComponent<Animator>();
cherry.AddComponent<Cherry>();
GameObject flag = Make("CheckPoint", 10, 1, "CheckPoint", 0.5f, 2, true);
flag.AddComponent<Animator>();
var checkPoint = flag.AddComponent<CheckPoint>();

// The frog prefab (built inactive, as a prefab asset is), its manager, and one frog in the level.
GameObject frogPrefab = Make("Frog", 0, 0, "Enemy", 1, 1);
frogPrefab.SetActive(false);
frogPrefab.AddComponent<Rigidbody2D>();
frogPrefab.AddComponent<Collider2D>().isTrigger = true;
frogPrefab.AddComponent<Animator>();
var frogMovement = frogPrefab.AddComponent<FrogMovement>();
frogMovement.groundDetection = Make("GroundDetection", -0.6f, -0.4f).transform;
frogMovement.groundDetection.SetParent(frogPrefab.transform);
frogMovement.distance = 0.5f;
frogMovement.groundLayer = 1 << GroundLayer;
Set(new GameObject("FrogManager").AddComponent<FrogManager>(), "frogPrefab", frogPrefab);
FrogMovement frog = UnityEngine.Object.Instantiate(frogMovement, new Vector2(16, 0.5f), frogPrefab.transform.rotation);

GameObject pit = Make("FallDetect", 0, -6, "FallDetect", 6, 1, true);
var fallDetect = pit.AddComponent<FallDetect>();
fallDetect.player = player;
fallDetect.offset = 2;
fallDetect.offsetSmoothing = 5;

void Say(string what) => Console.WriteLine($"{what,-44} gems {movement.gemScore.text,-5} cherries {movement.cherryScore.text,-4} " +
    $"lives {movement.playerLives.text}  player at ({player.transform.position.x:0.0}, {player.transform.position.y:0.0})");

Engine.Frame();
Say("start");
Engine.Press(KeyCode.RightArrow);
Until(() => movement.scoreGem > 0);
Say($"picked up the gem (sound {sound.GetComponent<AudioSource>().lastClip.name})");
Until(() => movement.scoreCherry > 0);
Say("picked up the cherry");
Until(() => checkPoint.isPass);
Say($"passed the checkpoint, respawn at x {movement.respawnPoint.x:0.0}");

// Jump short of the frog, stop above it and come down on it with the feet.
Until(() => player.transform.position.x >= 12.5f);
Engine.Press(KeyCode.Space);
Engine.Frame();
Engine.Release(KeyCode.Space);
Say("jumped");
Until(() => player.transform.position.x >= 16);
Engine.Release(KeyCode.RightArrow);
Until(() => frog.isDie);
Say($"stomped the frog: killed, bounced up at {body.velocity.y:0.0}");
Until(() => frog == null);
Say("the frog is gone");

// Walk on into the pit: a life lost, back at the checkpoint.
Engine.Press(KeyCode.RightArrow);
Until(() => movement.isDie);
Engine.Release(KeyCode.RightArrow);
Say("fell into the pit: a life lost");
Until(() => !movement.isDie);
Say("respawned at the checkpoint");

// The frog's manager puts a new frog where the killed one was, 8 s after the stomp.
Until(() => GameObject.FindGameObjectsWithTag("Enemy").Any(o => Math.Abs(o.transform.position.x - 16) < 1));
Say($"a new frog at x 16, {Time.time:0.0} s in");
