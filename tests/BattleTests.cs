/*
 * Tests the encounter, mini boss and boss victory scripts, each driven by objects created through
 * Host or by the OpeningField layout. Results are read from the scene names Host records, from
 * Time.timeScale, from PlayerPrefs keys and from which objects are active. Host.Run passes time,
 * and values are read just before and just after a boundary to pin when a load or sound happens.
 * Where one theory covers several script types, the type is attached by reflection, building
 * Host.Add<T> for it with MakeGenericMethod.
 */
using System;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 10 to 13: encounter events and battles, mini bosses and the boss victory.
public class BattleTests : SceneTest
{
    /// <summary>
    /// Objects an encounter event hides, created so the scripts can find them by name. Only the
    /// first five are checked as hidden, but all seven must be active after the scene load.
    /// </summary>
    private static readonly string[] EventInterface =
        { "Player", "ScoreCanvas", "ButtonCanvas", "StopButtonCanvas1", "StopButtonCanvas2", "LvUpCanvas", "PieceGetCanvas" };

    [Theory]
    [InlineData(typeof(EncountEvent00Script), "Dungeon_b01_Scene")]
    [InlineData(typeof(EncountEvent00Script_Z), "BossBattle_a_Z_Scene")]
    [InlineData(typeof(EncountEvent01Script), "EncountBattle_a_Scene")]
    [InlineData(typeof(EncountEvent02Script), "Dungeon_d01_Scene")]
    [InlineData(typeof(EncountEvent02Script_Z), "BossBattle_b_Z_Scene")]
    [InlineData(typeof(EncountEvent03Script), "EncountBattle_b_Scene")]
    [InlineData(typeof(EncountEvent04Script), "Dungeon_e03_Scene")]
    [InlineData(typeof(EncountEvent05Script), "EncountBattle_c_Scene")]
    public void AnEncounterEventHidesThePlayerAndInterfaceThenLoadsItsSceneAfterThreeSeconds(Type script, string scene)
    {
        Host.Reset();
        GameObject[] shown = EventInterface.Select(name => Host.Create(name)).ToArray();
        GameObject effect = Host.Create("EncountEvent");
        // Host.Add<T> is generic, so the script type from the InlineData is attached by building
        // that method for the type at run time.
        typeof(Host).GetMethod("Add").MakeGenericMethod(script).Invoke(null, new object[] { effect });
        Host.Frame();
        Assert.All(shown.Take(5), o => Assert.False(Host.IsActive(o)));
        // A run of 2.9 s stays short of three seconds, and 0.15 s more, 3.05 s in all, crosses it,
        // which brackets the three-second delay.
        Host.Run(2.9f);
        Assert.Equal("", Host.ActiveScene);
        Host.Run(0.15f);
        Assert.Equal(scene, Host.ActiveScene);
        Assert.All(shown, o => Assert.True(Host.IsActive(o)));
    }

    [Fact]
    public void TheEncounterSoundsPlayTwoAndAHalfSecondsApartAndTheEffectFollowsThePlayer()
    {
        Host.Reset();
        GameObject speaker = Host.Create("EncountEventSE");
        AudioSource first = Host.Add<AudioSource>(speaker);
        AudioSource second = Host.Add<AudioSource>(speaker);
        Host.Add<EncountEventSE>(speaker);
        GameObject shadow = Host.Create("EncountShadow", localPosition: new Vector3(1, 2, 0));
        Host.Add<Encount_Ef_On>(shadow).encountEffPrefab = OpeningField.Effect("EncountEff");
        Host.Frame();
        // The first source plays on the first frame and the second somewhere between 2.4 s and
        // 2.55 s, which brackets the 2.5 s gap.
        Assert.Equal(1, first.playCount);
        Host.Run(2.4f);
        Assert.Equal(0, second.playCount);
        Host.Run(0.15f);
        Assert.Equal(1, second.playCount);

        // A trigger from an object not tagged Player spawns no effect. The Player's trigger spawns
        // exactly one, at the shadow's position (1, 2, 0).
        Host.Trigger(Host.Create("Rock"), shadow);
        Assert.Empty(Host.Objects("EncountEff(Clone)"));
        Host.Trigger(Host.Create("PlayerBall", "Player"), shadow);
        Assert.Equal(new Vector3(1, 2, 0), Host.Objects("EncountEff(Clone)").Single().transform.position);
    }

    [Fact]
    public void AnEncounterEnemyScoresAtItsMultiplierHidesAndDropsItsItems()
    {
        OpeningField field = OpeningField.Build();
        GameObject root = Host.Create("BatGroup");
        GameObject bat = Host.Create("Bat2", "EncountEnemy", root, new Vector3(3, 3, 0));
        Collider2D collider = Host.Add<Collider2D>(bat);
        collider.enabled = false;
        EncountEnemyHealth health = Host.Add<EncountEnemyHealth>(bat);
        health.enemyHP = 2;
        health.scoreValue = 1000;
        health.dropItemValue = 2;
        health.hpSlider = Host.Add<Slider>(Host.Create("HPSlider", parent: root));
        health.deathEffPrefab = OpeningField.Effect("DeathEff");
        health.dropItemPrefab = Host.MarkPrefab(Host.Create("Gem"));
        Host.Add<Rigidbody2D>(health.dropItemPrefab);
        GameObject shadow = Host.Create("Shadow", parent: bat);
        EncountEnemyMove move = Host.Add<EncountEnemyMove>(bat);
        move.shadowGraf = shadow;
        move.spawmTime = 1f;
        Host.Frame();
        // Experience is added before the fight so the level's multiplier applies. Later,
        // scoreValue 1000 shows as 1,100 on the label.
        field.levelLabel.GetComponent<LevelManager>().ExpScore(2500);

        // This hit comes before the spawn time has passed and leaves the slider at 2. After 1.1 s
        // the collider is enabled and the shadow has moved while the bat stays at (3, 3, 0). Two
        // more hits are then needed.
        Host.Collide(field.ball, bat);
        Assert.Equal(2, health.hpSlider.value);
        Host.Run(1.1f);
        Assert.True(collider.enabled);
        Assert.NotEqual(new Vector3(3, 3, 0), shadow.transform.position);
        Assert.Equal(new Vector3(3, 3, 0), bat.transform.position);
        Host.Collide(field.ball, bat);
        Host.Collide(field.ball, bat);
        // The score is still 0 at 0.2 s and reads 1,100 by 0.35 s. By then the whole BatGroup root
        // is inactive, and dropItemValue 2 has left two Gem clones.
        Host.Run(0.2f);
        Assert.Equal("Sc:0", field.scoreLabel.text);
        Host.Run(0.15f);
        Assert.Equal("Sc:1,100", field.scoreLabel.text);
        Assert.False(Host.IsActive(root));
        Assert.Equal(2, Host.Objects("Gem(Clone)").Count());
    }

    /// <summary>
    /// Gives the object the same name and tag, for scripts that look flippers up either way.
    /// </summary>
    private static GameObject Flipper(string tag)
    {
        return Host.Create(tag, tag);
    }

    [Theory]
    [InlineData(1, "BossBattle_a_Scene", 11.3f)]
    [InlineData(2, "BossBattle_b_Scene", 11.3f)]
    [InlineData(3, "BossBattle_c_Scene", 7.7f)]
    public void TheLastHitOnAMiniBossLeadsSlowlyToTheBossBattle(int which, string scene, float y)
    {
        OpeningField field = OpeningField.Build();
        GameObject left = Flipper("Flipper_L"), right = Flipper("Flipper_R");
        GameObject boss = Host.Create("MiniBoss");
        Host.Add<Collider2D>(boss);
        // Resolves MiniBossHealth1, 2 or 3 from the "Scripts" assembly by the theory's number. The
        // three share field names, so Host.Set fills them by name.
        Type type = Type.GetType("MiniBossHealth" + which + ", Scripts");
        MonoBehaviour health = (MonoBehaviour)typeof(Host).GetMethod("Add").MakeGenericMethod(type).Invoke(null, new object[] { boss });
        Host.Set(health, "enemyHP", 2);
        Host.Set(health, "hpSlider", Host.Add<Slider>(Host.Create("HPSlider", parent: boss)));
        Host.Set(health, "deathEffPrefab", OpeningField.Effect("DeathEff"));
        Host.Frame();
        Collider2D exit = GameObject.Find("Win_Exit_Block").GetComponent<Collider2D>();
        Assert.False(exit.enabled);

        // With enemyHP 2, the first hit leaves time at normal speed. The second, fatal hit drops
        // timeScale to 0.1, enables Win_Exit_Block and hides the stop canvas and both flippers.
        Host.Collide(field.ball, boss);
        Assert.Equal(1f, Time.timeScale);
        Host.Collide(field.ball, boss);
        Assert.Equal(0.1f, Time.timeScale);
        Assert.True(exit.enabled);
        Assert.False(Host.IsActive(field.stopCanvas1) || Host.IsActive(left) || Host.IsActive(right));
        // At 3.5 s the white fade panel is shown and no scene has loaded. At 5.5 s the scene has
        // loaded and time is back at 1. The ball is at (-8, y, 0), where y depends on the boss,
        // the flippers are back and the audio volume is 0.
        Host.Run(3.5f);
        Assert.True(GameObject.Find("FadeOutPanel_White").GetComponent<Image>().enabled);
        Assert.Equal("", Host.ActiveScene);
        Host.Run(2f);
        Assert.Equal(scene, Host.ActiveScene);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new Vector3(-8, y, 0), field.ball.transform.position);
        Assert.False(Host.IsActive(boss));
        Assert.True(Host.IsActive(field.stopCanvas1) && Host.IsActive(left) && Host.IsActive(right));
        Assert.Equal(0f, GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void TheBossVictoryScoresSavesItsRecordsAndLoadsTheWinEvent()
    {
        OpeningField field = OpeningField.Build();
        GameObject left = Flipper("Flipper_L");
        BossEnemyHealth boss = GameObject.FindGameObjectWithTag("BossEnemy").GetComponent<BossEnemyHealth>();
        // One HP makes the single collision fatal. In the PlayerPrefs checked below, only
        // GalleryFlags10, WorldGalleryFlags03 and ExBoss2Won must be 1, matching the three fields
        // set true here.
        boss.enemyHP = 1;
        boss.scoreValue = 1000;
        boss.galleryflag10 = true;
        boss.Wgalleryflag3 = true;
        boss.exBoss2_Won = true;
        field.levelLabel.GetComponent<LevelManager>().ExpScore(2500);
        // Starts the ball away from (8.64, 5, 0), so the check at 5.5 s shows that the victory
        // moved it there.
        field.ball.transform.position = new Vector3(0, 20, 0);

        Host.Collide(field.ball, boss.gameObject);
        Assert.Equal("Sc:1,100", field.scoreLabel.text);
        Assert.Equal(0.1f, Time.timeScale);
        Assert.False(Host.IsActive(left));
        Assert.Equal(new[] { 0, 1, 0, 1, 0, 1 }, new[] { "GalleryFlags09", "GalleryFlags10", "WorldGalleryFlags02", "WorldGalleryFlags03", "ExBoss1Won", "ExBoss2Won" }.Select(PlayerPrefs.GetInt).ToArray());
        Host.Run(5.5f);
        Assert.Equal("BossWinEvent", Host.ActiveScene);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new Vector3(8.64f, 5, 0), field.ball.transform.position);
        Assert.True(Host.IsActive(left));
    }

    [Fact]
    public void TheWinEventHidesTheInterfaceCheersAndReturnsToTheField()
    {
        Host.Reset();
        // Adds ZankiCanvas to the seven interface names. After the first frame, index 0 (Player),
        // 6 (PieceGetCanvas) and 7 (ZankiCanvas) must be inactive, while 5 (LvUpCanvas) stays
        // active.
        GameObject[] hidden = EventInterface.Concat(new[] { "ZankiCanvas" }).Select(name => Host.Create(name)).ToArray();
        GameObject panel = Host.Create("FadeOutPanel_Black");
        Host.Set(Host.Add<FadeOutManager>(panel), "Background", Host.Add<Image>(panel));
        Host.Add<BossWinEventScript>(Host.Create("BossWinEvent"));
        GameObject speaker = Host.Create("BossWinSE");
        AudioSource[] sounds = Enumerable.Range(0, 4).Select(i => Host.Add<AudioSource>(speaker)).ToArray();
        Host.Add<BossWinSE>(speaker);
        GameObject warp = Host.Create("Warp");
        warp.SetActive(false);
        Host.Add<BossWarp_On>(Host.Create("BossWarp")).warpObj = warp;
        GameObject stage = Host.Create("BossStage");
        Host.Add<ef_BossStage_Off>(Host.Create("StageOff")).ef = stage;
        Host.Frame();
        Assert.False(Host.IsActive(hidden[0]) || Host.IsActive(hidden[6]) || Host.IsActive(hidden[7]));
        Assert.True(Host.IsActive(hidden[5]));

        // Play counts are read as a string before each step, at 0, 0.15, 1.55 and 4.95 s. The
        // second sound has played by 0.15 s and the third by 1.55 s, but not the fourth by 4.95 s.
        // The check at 5.1 s finds that all four have played once.
        string[] heard = new string[4];
        float[] steps = { 0.15f, 1.4f, 3.4f, 0.15f };
        for (int i = 0; i < 4; i++)
        {
            heard[i] = string.Concat(sounds.Select(s => s.playCount));
            Host.Run(steps[i]);
        }
        Assert.Equal(new[] { "1000", "1100", "1110", "1110" }, heard);
        Assert.All(sounds, s => Assert.Equal(1, s.playCount));
        // The black panel's Image is off at 5.1 s and on by 5.2 s. By 6.1 s the field scene has
        // loaded and every hidden object is active again.
        Assert.False(panel.GetComponent<Image>().enabled);
        Host.Run(0.1f);
        Assert.True(panel.GetComponent<Image>().enabled);
        Host.Run(0.9f);
        Assert.Equal("OutField_a_Scene", Host.ActiveScene);
        Assert.All(hidden, o => Assert.True(Host.IsActive(o)));

        // Called directly, with a delay of 0, to check that the warp object is switched on and the
        // stage switched off.
        GameObject.Find("BossWarp").GetComponent<BossWarp_On>().BossWarpOn(0f);
        GameObject.Find("StageOff").GetComponent<ef_BossStage_Off>().efBossStageOff();
        Assert.True(Host.IsActive(warp));
        Assert.False(Host.IsActive(stage));
    }
}
