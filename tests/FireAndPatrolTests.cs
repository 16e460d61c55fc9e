/*
 * Tests enemy patrol, the fireball generators and balls, the special-attack drop and pick-up, and
 * the key drop. Fireballs are built from a prefab that FireBallPrefab marks, so their clones can
 * be counted by name. The generators are checked by sampling the clones of the start effect and
 * the ball at set times. The balls are checked by where they stop and when contacts still destroy
 * them.
 */
using System.Linq;
using Spine.Unity;
using StandIn;
using UnityEngine;
using Xunit;

// Jobs 15 to 18: enemy patrol, fireballs, the special attack and the key drop.
public class FireAndPatrolTests : SceneTest
{
    /// <summary>
    /// Creates a bare object at (x, y) whose transform serves as a patrol point.
    /// </summary>
    private static Transform Spot(float x, float y)
    {
        return Host.Create("Spot", localPosition: new Vector3(x, y, 0)).transform;
    }

    [Fact]
    public void PatrollingEnemiesMoveAtTheirSpeedWaitAtASpotAndGuardWhileWaiting()
    {
        Host.Reset();
        GameObject walker = Host.Create("Walker");
        EnemyMove01 move = Host.Add<EnemyMove01>(walker);
        move.speed = 2f;
        move.startWaitTime = 1f;
        move.moveSpots = new[] { Spot(4, 0) };
        GameObject guard = Host.Create("Guard");
        GameObject knight = Host.Create("Knight");
        SkeletonAnimation skeleton = Host.Add<SkeletonAnimation>(Host.Create("KnightSkeleton"));
        EnemyMove02 move2 = Host.Add<EnemyMove02>(knight);
        move2.speed = 2f;
        move2.startWaitTime = 1f;
        move2.moveSpots = new[] { Spot(0, 4) };
        move2.spineAnim = skeleton.gameObject;
        move2.gOnOff = Host.Add<monster010_Guard_OnOff>(knight);
        move2.gOnOff.guradObj = guard;
        Host.Frame();

        Host.Run(1f);
        Assert.Equal(2f, walker.transform.position.x, 1);
        Assert.Equal(2f, knight.transform.position.y, 1);
        // By 2.5 s both have reached their spots and are waiting out startWaitTime 1. During the
        // wait the knight plays action01a and shows its guard object.
        Host.Run(1.5f);
        Spine.TrackEntry guarding = skeleton.state.tracks[0];
        Assert.Equal("action01a", guarding.animationName);
        Assert.True(Host.IsActive(guard));
        Host.Frame();
        // The same track entry one frame later shows the guard animation is not restarted each
        // frame.
        Assert.Same(guarding, skeleton.state.tracks[0]);
        bool guardDropped = false;
        // Within the next 36 frames the wait ends. The knight returns to the "animation" track and
        // hides the guard, so guardDropped latches true on any such frame.
        for (int frame = 0; frame < 36; frame++)
        {
            Host.Frame();
            guardDropped |= skeleton.state.tracks[0].animationName == "animation" && !Host.IsActive(guard);
        }
        Assert.True(guardDropped);
        // The walker has only one spot, so it stays on it at (4, 0, 0).
        Assert.Equal(new Vector3(4, 0, 0), walker.transform.position);
    }

    /// <summary>
    /// Builds a tagged fireball with a collider, a rigidbody and controller T. It sets the
    /// controller's speed and burst effect by field name, then marks the object as a prefab so its
    /// copies are named FireBall(Clone).
    /// </summary>
    private static GameObject FireBallPrefab<T>(float speed) where T : MonoBehaviour
    {
        GameObject ball = Host.Create("FireBall", "PlayerFireball");
        Host.Add<Collider2D>(ball);
        Host.Add<Rigidbody2D>(ball);
        Host.Set(Host.Add<T>(ball), "speed", speed);
        Host.Set(ball.GetComponent<T>(), "fireBallEffPrefab", OpeningField.Effect("Burst"));
        return Host.MarkPrefab(ball);
    }

    [Fact]
    public void TheGeneratorFiresEveryIntervalAndTheBallFliesToTheNearestTarget()
    {
        Host.Reset();
        Host.Create("Far", "FireBallTarget", localPosition: new Vector3(20, 20, 0));
        GameObject near = Host.Create("Near", "FireBallTarget", localPosition: new Vector3(3, 6, 0));
        GameObject enemy = Host.Create("Enemy", "Enemy");
        fireBall00Generator1 generator = Host.Add<fireBall00Generator1>(Host.Create("Hero"));
        generator.time = 3f;
        generator.startEffPrefab = OpeningField.Effect("StartEff");
        generator.fireBallPrefab = FireBallPrefab<fireBall00Controller>(2f);
        // At 3.05 s the start effect has appeared but no ball yet. The ball follows within the
        // next 0.2 s.
        Host.Run(3.05f);
        Assert.Single(Host.Objects("StartEff(Clone)"));
        Assert.Empty(Host.Objects("FireBall(Clone)"));
        Host.Run(0.2f);
        GameObject ball = Host.Objects("FireBall(Clone)").Single();

        Host.Run(0.5f);
        // A contact about half a second into the flight does not destroy the ball.
        Host.Collide(ball, enemy);
        Assert.False(Host.IsDestroyed(ball));
        Host.Run(1.6f);
        // The ball stops on the nearer target, not the far one.
        Assert.Equal(new Vector3(3, 6, 0), ball.transform.position);
        Assert.Single(Host.Objects("FireBall(Clone)"));
        // The second ball arrives between 5.35 s and 6.25 s of run time, which fits the 3 s
        // interval.
        Host.Run(0.9f);
        Assert.Equal(2, Host.Objects("FireBall(Clone)").Count());
        // This later contact does destroy the ball and leaves one burst effect.
        Host.Collide(ball, enemy);
        Host.Frame();
        Assert.True(Host.IsDestroyed(ball));
        Assert.Single(Host.Objects("Burst(Clone)"));
    }

    /// <summary>
    /// Generator2 with time 1 fires its first ball within 1.25 s.
    /// </summary>
    [Fact]
    public void AnUnhitFireballStopsHittingAtFourSecondsAndIsGoneAtFive()
    {
        Host.Reset();
        GameObject enemy = Host.Create("Enemy", "Enemy");
        fireBall00Generator2 generator = Host.Add<fireBall00Generator2>(Host.Create("Hero"));
        generator.time = 1f;
        generator.startEffPrefab = OpeningField.Effect("StartEff");
        generator.fireBallPrefab = FireBallPrefab<fireBall00Controller>(1f);
        Host.Run(1.25f);
        GameObject ball = Host.Objects("FireBall(Clone)").First();
        // After about four more seconds, a contact no longer destroys the ball. It is gone within
        // one more second on its own.
        Host.Run(4f);
        Host.Collide(ball, enemy);
        Assert.False(Host.IsDestroyed(ball));
        Host.Run(1f);
        Assert.True(Host.IsDestroyed(ball));
    }

    [Fact]
    public void TheChasingGeneratorFiresOneOneOneFourUntilStoppedAndItsBallsChaseThePlayer()
    {
        Host.Reset();
        GameObject player = Host.Create("PlayerBall", "Player", localPosition: new Vector3(0, 10, 0));
        GameObject boss = Host.Create("Boss");
        fireBall01Generator generator = Host.Add<fireBall01Generator>(boss);
        generator.startEffPrefab = OpeningField.Effect("StartEff");
        generator.fireBallPrefab = FireBallPrefab<fireBall01Controller>(4f);
        // Checks whether a start effect exists at each whole second from 1.1 s to 7.1 s.
        int[] counts = new int[7];
        Host.Run(0.1f);
        for (int second = 0; second < 7; second++)
        {
            Host.Run(1f);
            counts[second] = Host.Objects("StartEff(Clone)").Count();
        }
        // Effects are present in the first three samples, absent in the next three and present
        // again in the seventh. At least one ball has reached the player at (0, 10).
        Assert.Equal(new[] { 1, 1, 1, 0, 0, 0, 1 }, counts.Select(c => c > 0 ? 1 : 0).ToArray());
        Assert.Contains(Host.Objects("FireBall(Clone)"), b => b.transform.position.Equals(player.transform.position));

        // After StopFire, 8 s is enough for every effect and ball already out to be gone, and no
        // new one appears.
        generator.StopFire();
        Host.Run(8f);
        Assert.Empty(Host.Objects("StartEff(Clone)"));
        Assert.Empty(Host.Objects("FireBall(Clone)"));
    }

    [Fact]
    public void TheSpecialAttackDropsAtItsOddsAndItsPickUpSlowsTimeAndFiresAtTheBoss()
    {
        Host.Reset();
        GameObject player = Host.Create("PlayerBall", "Player");
        fireBall02Generator attack = Host.Add<fireBall02Generator>(player);
        attack.startEffPrefab = OpeningField.Effect("StartEff");
        attack.fireBallPrefab = FireBallPrefab<fireBall02Controller>(1f);
        Host.Create("Dragon", "BossEnemy", localPosition: new Vector3(0, 15, 0));
        Host.Create("chara_Asset");
        GameObject canvas1 = Host.Create("StopButtonCanvas1");
        Host.Create("StopButtonCanvas2");
        GameObject flipper = Host.Create("FlipperL", "Flipper_L");
        GameObject pickUp = Host.Create("SpAttack");
        SpAttackGet get = Host.Add<SpAttackGet>(pickUp);
        get.deathEffPrefab = OpeningField.Effect("GetEff");
        get.spAtEffPrefab = OpeningField.Effect("DragonEff");
        Host.Add<Rigidbody2D>(pickUp);
        Host.MarkPrefab(pickUp);
        // The Pot flag has odds 0 and the Jar flag has odds 99. Each test run expects exactly one
        // drop, from the Jar.
        GameObject never = Host.Create("Pot", "SpAtDropFlag");
        Host.Add<SpAttackDrop>(never).percent = 0;
        GameObject always = Host.Create("Jar", "SpAtDropFlag");
        SpAttackDrop drop = Host.Add<SpAttackDrop>(always);
        drop.percent = 99;
        drop.spAtPrefab = pickUp;
        never.GetComponent<SpAttackDrop>().spAtPrefab = pickUp;
        Host.Frame();

        Host.Trigger(player, never);
        Assert.Empty(Host.Objects("SpAttack(Clone)"));
        Host.Trigger(player, always);
        Host.Frame();
        // The single drop removes both SpAtDropFlag objects, including the one that never dropped.
        Assert.True(Host.IsDestroyed(never) && Host.IsDestroyed(always));
        GameObject item = Host.Objects("SpAttack(Clone)").Single();

        // Taking the pick-up slows time to 0.1 and hides the first stop canvas and the left
        // flipper. It also places the dragon effect under chara_Asset.
        Host.Trigger(player, item);
        Host.Frame();
        Assert.Equal(0.1f, Time.timeScale);
        Assert.False(Host.IsActive(canvas1) || Host.IsActive(flipper));
        Assert.Equal("chara_Asset", Host.Objects("DragonEff(Clone)").Single().transform.parent.gameObject.name);
        // By 2.2 s the time scale is back to 1 and the hidden objects show again. The pick-up is
        // destroyed 0.2 s later.
        Host.Run(2.2f);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Host.IsActive(canvas1) && Host.IsActive(flipper));
        Host.Run(0.2f);
        Assert.True(Host.IsDestroyed(item));
        // The attack's fireball appears within the next second and one second later sits on the
        // boss at (0, 15).
        Host.Run(1f);
        GameObject ball = Host.Objects("FireBall(Clone)").Single();
        Host.Run(1f);
        Assert.Equal(new Vector3(0, 15, 0), ball.transform.position);
    }

    [Fact]
    public void TheKeyDropsOnlyWhenTheRollIsWithinItsOddsAndRemovesEveryFlag()
    {
        Host.Reset();
        // A fixed seed makes the twenty rolls against the 0% flag repeatable.
        Random.InitState(3);
        GameObject player = Host.Create("PlayerBall", "Player");
        GameObject key = Host.Create("Key");
        Host.Add<Rigidbody2D>(key);
        Host.MarkPrefab(key);
        GameObject[] flags = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            flags[i] = Host.Create("Barrel" + i, "KeyDropFlag");
            keyDrop drop = Host.Add<keyDrop>(flags[i]);
            drop.keyPrefab = key;
            drop.percent = i == 2 ? 99 : 0;
        }
        Host.Frame();
        for (int touch = 0; touch < 20; touch++) Host.Trigger(player, flags[0]);
        Assert.Empty(Host.Objects("Key(Clone)"));
        // The 99% flag drops exactly one key, pushed down with -500. All three KeyDropFlag objects
        // are destroyed, including the untouched one.
        Host.Trigger(player, flags[2]);
        Host.Frame();
        GameObject dropped = Host.Objects("Key(Clone)").Single();
        Assert.Equal(-500, dropped.GetComponent<Rigidbody2D>().appliedForce.y);
        Assert.All(flags, f => Assert.True(Host.IsDestroyed(f)));
    }
}
