/*
 * Attaches Spine and SpriteStudio animation controllers to objects built through Host. It then
 * checks which animation each skeleton's track 0 or each SpriteStudio root reports after
 * collisions, frames and timed runs. Each test starts with Host.Reset, so the scene holds only
 * what that test creates, and runs Host.Frame before the first collision so the controllers have
 * started. Track0 turns a skeleton's state into a short string, so an expected state is compared
 * as text.
 */
using Spine.Unity;
using StandIn;
using UnityEngine;
using Xunit;

// Job 14: Spine and SpriteStudio animation.
public class AnimationTests : SceneTest
{
    /// <summary>
    /// Reads only track 0, and gives results such as "00idle loop" or "01atk once", with the loop
    /// flag of the entry written as "loop" or "once".
    /// </summary>
    private static string Track0(SkeletonAnimation skeleton)
    {
        Spine.TrackEntry entry = skeleton.state.tracks[0];
        return entry.animationName + (entry.loop ? " loop" : " once");
    }

    [Fact]
    public void SpineCharactersAttackOrTakeDamageOnAHitAndGoBackToIdle()
    {
        Host.Reset();
        GameObject ball = Host.Create("PlayerBall", "Player");
        SkeletonAnimation hero = Host.Add<SkeletonAnimation>(Host.Create("Hero"));
        Host.Add<AnimationController>(ball).spineAnim = hero.gameObject;
        GameObject boss = Host.Create("Boss", "BossEnemy");
        SkeletonAnimation bossSkeleton = Host.Add<SkeletonAnimation>(Host.Create("BossSkeleton"));
        Host.Add<BossAnimationController>(boss).spineAnim = bossSkeleton.gameObject;
        GameObject wall = Host.Create("Wall");
        Host.Frame();
        // The untagged wall leaves the hero on its idle loop, so only the boss hit below starts
        // the attack.
        Host.Collide(ball, wall);
        Assert.Equal("00idle loop", Track0(hero));

        Host.Collide(ball, boss);
        Assert.Equal("01atk once", Track0(hero));
        Assert.Equal("damage once", Track0(bossSkeleton));
        // After 0.25 s the boss is back on its looping animation while the hero still attacks.
        // With 0.1 s more, 0.35 s in all, the hero is idling again, so the hero's attack lasts
        // longer than 0.25 s and no longer than 0.35 s.
        Host.Run(0.25f);
        Assert.Equal("animation loop", Track0(bossSkeleton));
        Assert.Equal("01atk once", Track0(hero));
        Host.Run(0.1f);
        Assert.Equal("00idle loop", Track0(hero));
    }

    [Fact]
    public void TheFiringCharacterAttacksOnEachVolleyAndIdlesAfter()
    {
        Host.Reset();
        SkeletonAnimation skeleton = Host.Add<SkeletonAnimation>(Host.Create("Chara02"));
        GameObject shooter = Host.Create("Shooter");
        fireBall00Generator1_chara02 generator = Host.Add<fireBall00Generator1_chara02>(shooter);
        generator.spineAnim = skeleton.gameObject;
        // With time at 1 s, a run of 1.05 s passes the first volley and catches the attack. After
        // 0.3 s more, 1.35 s in all, the hero idles again and exactly one FireBall clone exists.
        generator.time = 1f;
        generator.startEffPrefab = OpeningField.Effect("StartEff");
        generator.fireBallPrefab = Host.MarkPrefab(Host.Create("FireBall"));
        Host.Run(1.05f);
        Assert.Equal("01atk once", Track0(skeleton));
        Host.Run(0.3f);
        Assert.Equal("00idle loop", Track0(skeleton));
        Assert.Single(Host.Objects("FireBall(Clone)"));
    }

    [Fact]
    public void SpriteStudioBossesPlayTheirDamageIndexThenIdleAfterAQuarterSecond()
    {
        Host.Reset();
        GameObject ball = Host.Create("PlayerBall", "Player");
        Script_SpriteStudio_Root[] roots = new Script_SpriteStudio_Root[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject boss = Host.Create("Boss" + i);
            roots[i] = Host.Add<Script_SpriteStudio_Root>(Host.Create("SS" + i));
        }
        Host.Add<BossAnimationController_SS>(GameObject.Find("Boss0")).ssAnim = roots[0].gameObject;
        Host.Add<BossAnimationController_SS_LB1>(GameObject.Find("Boss1")).ssAnim = roots[1].gameObject;
        Host.Add<BossAnimationController_SS_LB2>(GameObject.Find("Boss2")).ssAnim = roots[2].gameObject;
        Host.Frame();
        // The LB2 controller idles on index 1 and the other two on index 0. A hit moves each to
        // its own damage index, 1, 2 or 3, and plays it once. 0.25 s later each is back on its
        // idle index.
        Assert.Equal(new[] { 0, 0, 1 }, System.Array.ConvertAll(roots, r => r.animationIndex));

        for (int i = 0; i < 3; i++) Host.Collide(ball, GameObject.Find("Boss" + i));
        Assert.Equal(new[] { 1, 2, 3 }, System.Array.ConvertAll(roots, r => r.animationIndex));
        Assert.Equal(new[] { 1, 1, 1 }, System.Array.ConvertAll(roots, r => r.playCount));
        Host.Run(0.25f);
        Assert.Equal(new[] { 0, 0, 1 }, System.Array.ConvertAll(roots, r => r.animationIndex));
    }

    /// <summary>
    /// Runs once with the prefab's root carrying its own draw manager and once without. The
    /// instance keeps its own manager when it has one and otherwise takes the control's. Either way
    /// it sits under the control, at the control's position (3, 4, 0).
    /// </summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheControlPrefabPutsItsInstanceUnderItselfAndHandsOnItsDrawManager(bool prefabHasDrawManager)
    {
        Host.Reset();
        Script_SpriteStudio_ManagerDraw controlDraw = Host.Add<Script_SpriteStudio_ManagerDraw>(Host.Create("Draw"));
        GameObject prefab = Host.Create("BossSS");
        Script_SpriteStudio_Root prefabRoot = Host.Add<Script_SpriteStudio_Root>(prefab);
        Script_SpriteStudio_ManagerDraw own = Host.Add<Script_SpriteStudio_ManagerDraw>(Host.Create("OwnDraw"));
        if (prefabHasDrawManager) prefabRoot.InstanceManagerDraw = own;
        Host.MarkPrefab(prefab);
        GameObject control = Host.Create("Control", localPosition: new Vector3(3, 4, 0));
        Script_SpriteStudio_ControlPrefab controller = Host.Add<Script_SpriteStudio_ControlPrefab>(control);
        controller.PrefabUnderControl = prefab;
        controller.InstanceManagerDraw = controlDraw;
        Host.Frame();

        Script_SpriteStudio_Root instance = control.transform.GetChild(0).GetComponent<Script_SpriteStudio_Root>();
        Assert.Same(control, instance.InstanceGameObjectControl);
        Assert.Same(prefabHasDrawManager ? own : controlDraw, instance.InstanceManagerDraw);
        Assert.Equal(new Vector3(3, 4, 0), instance.transform.position);
    }
}
