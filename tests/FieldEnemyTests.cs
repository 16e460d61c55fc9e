/*
 * Tests field enemies on the field from OpeningField.Build. Hits from the ball, sub ball and
 * fireball wear down health. A kill scores after a short delay and drops coins or items. The enemy
 * then respawns at its start with full health. Also checked: a collider that opens only while its
 * enemy is gone, colliders that switch off after long contact, and hit and guard effects placed at
 * the contact.
 */
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 3: field enemies.
public class FieldEnemyTests : SceneTest
{
    /// <summary>
    /// The enemy takes one hit each from the ball collision, the sub ball trigger and the fireball
    /// collision.
    /// </summary>
    [Fact]
    public void AnEnemyFallsAfterItsHitsScoresAtTheMultiplierDropsAndComesBackWhole()
    {
        OpeningField field = OpeningField.Build();
        // 2500 experience raises the level before the kill, so the kill is scored with the level's
        // multiplier. The test expects 1,650.
        field.levelLabel.GetComponent<LevelManager>().ExpScore(2500);
        field.enemyHealth.dropItemValue = 2;
        GameObject sub = Host.Create("SubBall", "SubPlayer");
        GameObject fire = Host.Create("Fireball", "PlayerFireball");

        Host.Collide(field.ball, field.enemy);
        Host.Trigger(sub, field.enemy);
        // Two hits leave the slider at 1, and the slider reads 3 after respawn, so this enemy has
        // 3 HP.
        Assert.Equal(1, field.enemyHealth.hpSlider.value);
        Host.Collide(fire, field.enemy);
        // The death effect appears at once on the killing hit, before the score changes.
        Assert.Single(Host.Objects("DeathEff(Clone)"));
        // The score is still 0 at 0.2 s and shows 1,650 by 0.35 s, so scoring waits out a short
        // delay after death.
        Host.Run(0.2f);
        Assert.Equal("Sc:0", field.scoreLabel.text);
        Host.Run(0.15f);
        Assert.Equal("Sc:1,650", field.scoreLabel.text);
        Assert.False(Host.IsActive(field.enemy));
        // dropItemValue 2 gives two coins, each pushed sideways with a non-zero x force.
        Assert.Equal(2, Host.Objects("Coin(Clone)").Count(c => c.GetComponent<Rigidbody2D>().appliedForce.x != 0));
        // The enemy is moved away while inactive, so its respawn must restore the start position
        // (2, 8, 0).
        field.enemy.transform.position = new Vector3(40, 40, 0);

        // By 2.4 s later the enemy is back with full HP. The old death effect is gone, and the
        // enemy takes damage again.
        Host.Run(2.4f);
        Assert.True(Host.IsActive(field.enemy));
        Assert.Equal(new Vector3(2, 8, 0), field.enemy.transform.position);
        Assert.Equal(3, field.enemyHealth.hpSlider.value);
        Assert.Empty(Host.Objects("DeathEff(Clone)"));
        Host.Collide(field.ball, field.enemy);
        Assert.Equal(2, field.enemyHealth.hpSlider.value);
    }

    /// <summary>
    /// A loss count of 0 gives only the gallery piece. A count of 1 also gives the plus item, for 2
    /// drops.
    /// </summary>
    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 2)]
    public void TheGalleryPieceAlwaysDropsAndThePlusItemOnlyAfterABallWasLost(int ballsLost, int drops)
    {
        OpeningField field = OpeningField.Build();
        GameObject piece = Host.MarkPrefab(Host.Create("Piece"));
        Host.Add<Rigidbody2D>(piece);
        GameObject plus = Host.MarkPrefab(Host.Create("PlusItem"));
        Host.Add<Rigidbody2D>(plus);
        Host.Add<gDrop>(field.enemy).gGetFlagItemPrefab = piece;
        Host.Add<PlayerPlusItemDrop>(field.enemy).PPIDPrefab = plus;
        field.enemyHealth.galleryflag = true;
        field.enemyHealth.PlyPlusItemflag = true;
        // destroyCount is static, so it is set directly here instead of by losing balls.
        PlayerBallHealth.destroyCount = ballsLost;
        Host.Frame();

        // Three ball hits use up the enemy's 3 HP.
        for (int i = 0; i < 3; i++) Host.Collide(field.ball, field.enemy);
        Host.Run(0.35f);
        Assert.Equal(drops, Host.Objects("Piece(Clone)").Count() + Host.Objects("PlusItem(Clone)").Count());
        // Both drop cases expect exactly one piece, launched straight down with -500.
        Assert.Equal(-500, Host.Objects("Piece(Clone)").Single().GetComponent<Rigidbody2D>().appliedForce.y);
    }

    /// <summary>
    /// The Atarihantei collider is off while the tree is alive. It is on only from the death until
    /// the 1 s respawn.
    /// </summary>
    [Fact]
    public void TheScorelessEnemyOpensItsAtarihanteiColliderOnlyWhileItIsGone()
    {
        OpeningField field = OpeningField.Build();
        GameObject root = Host.Create("BigTree");
        GameObject tree = Host.Create("Trunk", parent: root);
        Host.Add<Collider2D>(tree);
        Collider2D gap = Host.Add<Collider2D>(Host.Create("Atarihantei"));
        EnemyHealth_Scoreless_LB health = Host.Add<EnemyHealth_Scoreless_LB>(tree);
        health.parent = root;
        health.atarihantei = gap.gameObject;
        health.enemyHP = 1;
        health.respawnTime = 1f;
        health.dropItemValue = 0;
        health.hpSlider = Host.Add<Slider>(Host.Create("HPSlider", parent: root));
        health.deathEffPrefab = OpeningField.Effect("DeathEff");
        health.spawnEffPrefab = OpeningField.Effect("SpawnEff");
        Host.Frame();
        Assert.False(gap.enabled);

        Host.Collide(field.ball, tree);
        // 0.35 s covers the delay after the killing hit, so the root is inactive and the gap
        // collider is enabled.
        Host.Run(0.35f);
        Assert.True(gap.enabled);
        Assert.False(Host.IsActive(root));
        // After the 1 s respawn time the root is active again and the gap collider is off. A
        // scoreless enemy leaves the score at Sc:0.
        Host.Run(1.35f);
        Assert.False(gap.enabled);
        Assert.True(Host.IsActive(root));
        Assert.Equal("Sc:0", field.scoreLabel.text);
    }

    /// <summary>
    /// Both the enemy and a separate bumper get Stay contact every frame.
    /// </summary>
    [Fact]
    public void ThreeSecondsOfContactTurnTheColliderOffForTwoSeconds()
    {
        OpeningField field = OpeningField.Build();
        GameObject bumper = Host.Create("Bumper");
        Collider2D bumperCollider = Host.Add<Collider2D>(bumper);
        Host.Add<BoundObj_Collision>(bumper);
        Collider2D enemyCollider = field.enemy.GetComponent<Collider2D>();
        Host.Frame();

        for (int frame = 0; frame < 186; frame++)
        {
            // At frame 174 both colliders are still on, which is just short of the three-second
            // limit. By the end of the loop at 186 both are off.
            if (frame == 174) Assert.True(enemyCollider.enabled && bumperCollider.enabled);
            Host.Collide(field.ball, field.enemy, "Stay");
            Host.Collide(field.ball, bumper, "Stay");
            Host.Frame();
        }
        Assert.False(enemyCollider.enabled || bumperCollider.enabled);
        // The colliders are still off at 1.7 s and back on by 2.1 s, which brackets the two-second
        // pause.
        Host.Run(1.7f);
        Assert.False(enemyCollider.enabled || bumperCollider.enabled);
        Host.Run(0.4f);
        Assert.True(enemyCollider.enabled && bumperCollider.enabled);
    }

    /// <summary>
    /// The ball is at (0, 0) and the enemy at (4, 2). Both effects are expected at (2, 1), halfway
    /// between them.
    /// </summary>
    [Fact]
    public void DamageAndGuardEffectsAppearWhereThePlayerTouches()
    {
        Host.Reset();
        GameObject ball = Host.Create("PlayerBall", "Player", localPosition: new Vector3(0, 0, 0));
        GameObject enemy = Host.Create("Enemy", localPosition: new Vector3(4, 2, 0));
        Host.Add<EnemyDamege>(enemy).damegeEffPrefab = OpeningField.Effect("Hit");
        Host.Add<EnemyGuard>(enemy).guardEffPrefab = OpeningField.Effect("Guard");
        GameObject rock = Host.Create("Rock");
        Host.Frame();

        Host.Collide(ball, enemy);
        // An untagged rock also collides. Across the two contacts only one Hit and one Guard
        // effect must appear.
        Host.Collide(rock, enemy);
        Assert.Equal(new Vector3(2, 1, 0), Host.Objects("Hit(Clone)").Single().transform.position);
        Assert.Equal(new Vector3(2, 1, 0), Host.Objects("Guard(Clone)").Single().transform.position);
        // The hit effect removes itself within 0.6 s.
        Host.Run(0.6f);
        Assert.Empty(Host.Objects("Hit(Clone)"));
    }
}
