/*
 * Tests field gimmicks. Covered are apple scatter on player hits, balloon spawning on a timer,
 * random gravity and the bounce sound, the random background pick, valve-switched walls, the fade
 * and respawn cycles of stoppers and the wall sword, and objects that follow the camera or the
 * ball. Each test wires the public fields, runs one Host.Frame so start-up work happens, then
 * checks positions, counts or states after timed runs.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using Xunit;

// Job 25: field gimmicks.
public class GimmickTests : SceneTest
{
    [Fact]
    public void GeneratorsScatterApplesOnHitsAndSpawnBalloonsEverySpan()
    {
        Host.Reset();
        GameObject ball = Host.Create("PlayerBall", "Player");
        GameObject apple = Host.Create("Apple", "Item");
        Host.Add<Rigidbody2D>(apple);
        Host.MarkPrefab(apple);
        GameObject tree = Host.Create("AppleTree");
        AppleGenerator apples = Host.Add<AppleGenerator>(tree);
        apples.applePrefab = apple;
        // With apple_min 3 and apple_max 4, two hits must give 6 apples, 3 per hit.
        apples.apple_min = 3;
        apples.apple_max = 4;
        BallonGenerator balloons = Host.Add<BallonGenerator>(Host.Create("Sky"));
        balloons.ballonPrefab = Host.MarkPrefab(Host.Create("Ballon"));
        balloons.span = 1f;
        Host.Frame();

        Host.Collide(ball, tree);
        Host.Collide(ball, tree);
        GameObject[] scattered = Host.Objects("Apple(Clone)").ToArray();
        Assert.Equal(6, scattered.Length);
        // Every scattered apple must start between y 11 and 12.
        Assert.All(scattered, a => Assert.InRange(a.transform.position.y, 11, 12));
        // A hit from an untagged rock scatters nothing, so the count stays at 6.
        Host.Collide(Host.Create("Rock"), tree);
        Assert.Equal(6, Host.Objects("Apple(Clone)").Count());

        // A span of 1 gives 3 balloons in 3.1 s, each created at y -7.
        Host.Run(3.1f);
        Assert.Equal(3, Host.Objects("Ballon(Clone)").Count());
        Assert.All(Host.Objects("Ballon(Clone)"), b => Assert.Equal(-7, b.transform.position.y));
    }

    [Fact]
    public void GravityAndBounceSoundFollowTheirValues()
    {
        Host.Reset();
        GameObject box = Host.Create("Box");
        Rigidbody2D body = Host.Add<Rigidbody2D>(box);
        GravityControl gravity = Host.Add<GravityControl>(box);
        gravity.obj = box;
        gravity.min = 0.5f;
        gravity.max = 0.8f;
        GameObject bumper = Host.Create("Bumper");
        Host.Add<Collider2D>(bumper);
        AudioSource sound = Host.Add<AudioSource>(bumper);
        Host.Add<BoundObj_SE>(bumper);
        Host.Frame();

        // The random gravity scale falls inside the configured min and max.
        Assert.InRange(body.gravityScale, 0.5f, 0.8f);
        // Only the player's hit plays the bounce sound, so one play is expected across the two
        // contacts.
        Host.Collide(Host.Create("PlayerBall", "Player"), bumper);
        Host.Collide(Host.Create("Rock"), bumper);
        Assert.Equal(1, sound.playCount);
    }

    [Fact]
    public void OneBackgroundShowsAndEachOfTheThirteenCan()
    {
        // Across 200 seeds, each run must show exactly one of the 13 backgrounds, and every
        // background must show at least once.
        bool[] seen = new bool[13];
        for (int seed = 0; seed < 200; seed++)
        {
            Host.Reset();
            Random.InitState(seed);
            BgChangeManager manager = Host.Add<BgChangeManager>(Host.Create("BgChangeManager"));
            GameObject[] backgrounds = new GameObject[13];
            for (int i = 0; i < 13; i++)
            {
                backgrounds[i] = Host.Create("Bg" + (i + 1));
                backgrounds[i].SetActive(false);
                // The fields are named bgyPrfab01 to bgyPrfab13. The "00" format pads the index,
                // so i = 0 sets bgyPrfab01.
                Host.Set(manager, "bgyPrfab" + (i + 1).ToString("00"), backgrounds[i]);
            }
            Host.Frame();
            Assert.Single(backgrounds, b => Host.IsActive(b));
            for (int i = 0; i < 13; i++) seen[i] |= Host.IsActive(backgrounds[i]);
        }
        Assert.All(seen, Assert.True);
    }

    [Fact]
    public void ValvesSwitchTheirCollidersForThePlayer()
    {
        Host.Reset();
        GameObject ball = Host.Create("PlayerBall", "Player");
        GameObject wall1 = Host.Create("Wall1");
        GameObject wall2 = Host.Create("Wall2");
        wall2.SetActive(false);
        Valve_On on = Host.Add<Valve_On>(Host.Create("ValveOn"));
        on.collswitch1 = wall1;
        on.collswitch2 = wall2;
        Valve_Off off = Host.Add<Valve_Off>(Host.Create("ValveOff"));
        off.collswitch1 = wall1;
        off.collswitch2 = wall2;
        // The start-up frame turns wall2 on, even though it was created inactive.
        Host.Frame();
        Assert.True(Host.IsActive(wall2));

        // The on valve turns both walls off, and the off valve turns both back on.
        Host.Trigger(ball, on.gameObject);
        Assert.False(Host.IsActive(wall1) || Host.IsActive(wall2));
        Host.Trigger(ball, off.gameObject);
        Assert.True(Host.IsActive(wall1) && Host.IsActive(wall2));
        Host.Trigger(ball, on.gameObject);
        // Leaving the on valve after entering it turns both walls back on.
        Host.Trigger(ball, on.gameObject, "Exit");
        Assert.True(Host.IsActive(wall1) && Host.IsActive(wall2));
    }

    [Fact]
    public void StoppersAndTheWallSwordFollowTheirCycles()
    {
        Host.Reset();
        GameObject root = Host.Create("Stopper01");
        GameObject graf1 = Host.Create("Graf", parent: root);
        SpriteRenderer sprite1 = Host.Add<SpriteRenderer>(graf1);
        // The stopper logic sits on a child of root, yet its cycle ends by deactivating the whole
        // root.
        Stopper01 stopper1 = Host.Add<Stopper01>(Host.Create("Logic", parent: root));
        stopper1.stopperGraf = graf1;
        stopper1.waitTime = 2f;
        GameObject graf2 = Host.Create("Graf2");
        Host.Add<SpriteRenderer>(graf2);
        Stopper02 stopper2 = Host.Add<Stopper02>(Host.Create("Stopper02"));
        stopper2.stopperGraf = graf2;
        stopper2.respawnTime = 5f;
        ParticleSystem sword = Host.Add<ParticleSystem>(Host.Create("WallSword"));
        Host.Add<ef_WallSword>(sword.gameObject).respawnTime = 5f;
        Host.Frame();
        Assert.True(sword.isPlaying);

        // At 2.5 s, past the 2 s waitTime, the sprite is fading with alpha near half. The root is
        // inactive by 3.1 s.
        Host.Run(2.5f);
        Assert.InRange(sprite1.color.a, 0.4f, 0.6f);
        Host.Run(0.6f);
        Assert.False(Host.IsActive(root));

        // At 15.1 s the sword has stopped, and graf2 is hidden by 16.1 s. Five seconds later graf2
        // and the sword are both back.
        Host.Run(12f);
        Assert.False(sword.isPlaying);
        Host.Run(1f);
        Assert.False(Host.IsActive(graf2));
        Host.Run(5f);
        Assert.True(Host.IsActive(graf2));
        Assert.True(sword.isPlaying);
    }

    [Fact]
    public void CameraAndBallFollowersKeepTheirPlaces()
    {
        Host.Reset();
        GameObject camera = Host.Create("Main Camera", localPosition: new Vector3(0, 10, -10));
        GameObject ball = Host.Create("PlayerBall", "Player", localPosition: new Vector3(2, 2, 0));
        GameObject attached = Host.Create("Notice");
        // The notice is reparented to the camera, placed at its position and destroyed after its 1
        // s wait, which the final checks confirm.
        Host.Add<CameraAttach>(attached).wait = 1f;
        GameObject shadow = Host.Create("Shadow");
        PlayerBallFollow1 follow1 = Host.Add<PlayerBallFollow1>(shadow);
        follow1.objTarget = ball;
        follow1.offset = new Vector3(0, 1, 0);
        GameObject sub = Host.Create("SubBall");
        Host.Add<PlayerBallFollow2>(sub);
        GameObject player = Host.Create("Cursor");
        OpeningField.Input(player);
        Tset_Controller cursor = Host.Add<Tset_Controller>(player);
        cursor.cameraObj = camera;
        cursor.moveLimit_xMinus = -3f;
        cursor.moveLimit_xPlus = 3f;
        GameObject sitter = Host.Create("Sitter");
        Host.Add<Tset_Controller2>(sitter).cameraObj = camera;
        Host.Frame();

        Assert.Same(camera.transform, attached.transform.parent);
        Assert.Equal(new Vector3(0, 10, -10), attached.transform.position);
        // The sitter is expected at (0, 7, 0) while the camera is at (0, 10, -10).
        Assert.Equal(new Vector3(0, 7, 0), sitter.transform.position);
        // follow1 keeps the ball position plus offset (0, 1, 0): (2, 2) gives (2, 3), then (-1, 4)
        // gives (-1, 5).
        Assert.Equal(new Vector3(2, 3, 0), shadow.transform.position);
        ball.transform.position = new Vector3(-1, 4, 0);
        Host.Frame();
        Assert.Equal(new Vector3(-1, 5, 0), shadow.transform.position);

        // One second of Move (1, 1) leaves the cursor at local x 3, the moveLimit_xPlus limit.
        Host.SetValue(player, "Move", new Vector2(1, 1));
        Host.Run(1f);
        Assert.Equal(new Vector3(3, -1, 20), player.transform.localPosition);
        camera.transform.position = new Vector3(5, 10, -10);
        // With the camera moved to x 5, the cursor's world x is 5 + 3 = 8 before any frame runs,
        // so the cursor is held relative to the camera.
        Assert.Equal(8, player.transform.position.x);
        Assert.True(Host.IsDestroyed(attached));
        Assert.True(Vector2.Distance(sub.transform.position, ball.transform.position) < 1f);
    }
}
