// Builds the opening field, OutField_a_Scene, as its scripts expect to find it, with inspector
// values as a scene would hold them. Shared by the example and the tests.
using System;
using System.IO;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

public class OpeningField
{
    /// <summary>
    /// Callers drive and inspect the field through these. The ball carries the player scripts,
    /// enemy and item are the scene's own enemy and apple, dropItem is a Coin placed straight in
    /// the scene, and destroyZone is the object tagged Destroy.
    /// </summary>
    public GameObject ball, stopCanvas1, stopCanvas2, enemy, item, dropItem, destroyZone;
    public GameObject[] playerIcons;
    public PlayerBallController launcher;
    public EnemyHealth enemyHealth;
    public TextMeshProUGUI scoreLabel, levelLabel, bonusLabel;

    // setup runs on the emptied world before the field's objects are made (a language, a toggle).
    public static OpeningField Build(Action setup = null)
    {
        Host.Reset();
        // setup runs only after the reset, so what it changes is not cleared again. It also runs
        // before the first object is made, so every object below is built under its settings.
        setup?.Invoke();
        OpeningField f = new OpeningField();
        // ItemHealth and DropItemHealth find these three in Start by the exact names ScoreLabel,
        // LevelLabel and ScoreBonusLabel and take ScoreManager, LevelManager and ScoreBonusManager
        // from them. Each name must therefore stay on the same object as its manager.
        f.scoreLabel = Label("ScoreLabel");
        Host.Add<ScoreManager>(f.scoreLabel.gameObject);
        f.levelLabel = Label("LevelLabel");
        Host.Add<LevelManager>(f.levelLabel.gameObject);
        f.bonusLabel = Label("ScoreBonusLabel");
        Host.Add<ScoreBonusManager>(f.bonusLabel.gameObject);
        // There are four level-up banners, one per language suffix, each with its own AudioSource
        // and LevelUp1, plus a single LvUpImage2 that has only LevelUp2.
        foreach (string name in new[] { "LvUpImage1_en", "LvUpImage1_jp", "LvUpImage1_cnS", "LvUpImage1_cnT" })
        {
            GameObject banner = Banner(name);
            Host.Add<AudioSource>(banner);
            Host.Add<LevelUp1>(banner);
        }
        Host.Add<LevelUp2>(Banner("LvUpImage2"));
        Host.Add<GalleryFlags>(Host.Create("GalleryFlags"));
        Host.Add<WorldGalleryFlags>(Host.Create("WorldGalleryFlags"));
        FadePanel("FadeOutPanel_Black");
        FadePanel("FadeOutPanel_White");
        // ZankiImage1 and ZankiImage2 both carry ZankiInfo1; only ZankiImage3 has ZankiInfo2.
        Host.Add<ZankiInfo1>(Banner("ZankiImage1"));
        Host.Add<ZankiInfo1>(Banner("ZankiImage2"));
        Host.Add<ZankiInfo2>(Banner("ZankiImage3"));
        f.stopCanvas1 = Host.Create("StopButtonCanvas1");
        f.stopCanvas2 = Host.Create("StopButtonCanvas2");
        GameObject music = Host.Create("BGM", "Audio");
        Host.Add<AudioSource>(music);
        Host.Add<AudioFade>(music);

        // The ball is tagged Player, which ItemHealth and DropItemHealth accept, so its hits
        // score.
        f.ball = Host.Create("PlayerBall", "Player");
        Host.Add<Rigidbody2D>(f.ball);
        Host.Add<Collider2D>(f.ball);
        for (int i = 0; i < 3; i++) Host.Add<AudioSource>(f.ball); // launch, stairs, game over
        Input(f.ball);
        // PlayerBallPosition gets the ball itself, two children made under it and a separate
        // SpawnEff prefab.
        PlayerBallPosition position = Host.Add<PlayerBallPosition>(f.ball);
        position.ball = f.ball;
        position.playerGraph = Host.Create("PlayerGraph", parent: f.ball);
        position.smokeEf = Host.Create("SmokeEf", parent: f.ball);
        position.spwanEffPrefab = Effect("SpawnEff");
        PlayerBallHealth health = Host.Add<PlayerBallHealth>(f.ball);
        f.playerIcons = new GameObject[3];
        // There are exactly three icons, PlayerIcon1 to PlayerIcon3. The same array goes to
        // PlayerBallHealth, so callers see the icons that script works on.
        for (int i = 0; i < 3; i++) f.playerIcons[i] = Host.Create("PlayerIcon" + (i + 1));
        health.playerIcons = f.playerIcons;
        f.launcher = Host.Add<PlayerBallController>(f.ball);
        f.launcher.ball = f.ball;

        f.enemy = Host.Create("Slime", "Enemy", localPosition: new Vector3(2f, 8f, 0f));
        Host.Add<Collider2D>(f.enemy);
        f.enemyHealth = Host.Add<EnemyHealth>(f.enemy);
        f.enemyHealth.enemy = f.enemy;
        // Program relies on these values. It hits the enemy three times, once per HP, then waits
        // 0.4 s plus 2.5 s, 2.9 s in all and past respawnTime, before checking that the enemy is
        // active again.
        f.enemyHealth.enemyHP = 3;
        f.enemyHealth.scoreValue = 1500;
        f.enemyHealth.respawnTime = 2f;
        f.enemyHealth.dropItemValue = 3;
        f.enemyHealth.hpSlider = Host.Add<Slider>(Host.Create("HPSlider", parent: f.enemy));
        f.enemyHealth.deathEffPrefab = Effect("DeathEff");
        f.enemyHealth.spawnEffPrefab = Effect("SpawnEff");
        // The drop prefab is its own Coin, marked as a prefab. Copies that Engine.Clone makes from
        // it are named Coin(Clone), the name Program looks up.
        f.enemyHealth.dropItemPrefab = Host.MarkPrefab(DropItem("Coin", 100));

        f.item = Host.Create("Apple", "Item", localPosition: new Vector3(-3f, 10f, 0f));
        Host.Add<Collider2D>(f.item);
        Host.Add<ItemHealth>(f.item).scoreValue = 500;
        // This is a second, unmarked Coin placed straight in the scene. Its name stays Coin, so
        // lookups of Coin(Clone) never find it.
        f.dropItem = DropItem("Coin", 100);
        // Adds a 10-HP boss and an exit block; the field keeps a reference to neither.
        Boss();
        GameObject encount = Host.Create("Bat", "EncountEnemy");
        Host.Add<Collider2D>(encount);
        EncountEnemyHealth bat = Host.Add<EncountEnemyHealth>(encount);
        bat.enemyHP = 2;
        bat.hpSlider = Host.Add<Slider>(Host.Create("HPSlider", parent: encount));
        f.destroyZone = Host.Create("DestroyZone", "Destroy", localPosition: new Vector3(0f, -12f, 0f));
        Host.Add<Collider2D>(f.destroyZone);
        // One frame runs before Build returns, so the scripts' Start methods have found their
        // labels and managers by the time a caller acts on the field.
        Host.Frame();
        return f;
    }

    private static TextMeshProUGUI Label(string name)
    {
        // Each label is a bare object with only a TextMeshProUGUI, named as the scripts look it
        // up.
        return Host.Add<TextMeshProUGUI>(Host.Create(name));
    }

    private static GameObject Banner(string name)
    {
        GameObject banner = Host.Create(name);
        // The Image starts disabled, so the banner starts hidden.
        Host.Add<Image>(banner).enabled = false;
        return banner;
    }

    private static void FadePanel(string name)
    {
        GameObject panel = Host.Create(name);
        // The panel's own Image becomes the manager's Background.
        Host.Set(Host.Add<FadeOutManager>(panel), "Background", Host.Add<Image>(panel));
    }

    // The game's input actions asset, read once.
    private static readonly string InputActionsJson = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameInput.inputactions"));

    // A PlayerInput given the game's input actions asset, as the scene's inspector does.
    public static PlayerInput Input(GameObject go)
    {
        PlayerInput input = Host.Add<PlayerInput>(go);
        // FromJson builds a new asset on each call, so every PlayerInput gets its own actions
        // rather than a shared set. The text is read once, in the static initializer above. A
        // missing GameInput.inputactions file makes that initializer throw, which shows up as a
        // TypeInitializationException.
        input.actions = InputActionAsset.FromJson(InputActionsJson);
        return input;
    }

    public static GameObject Effect(string name)
    {
        GameObject effect = Host.Create(name);
        // Each call makes a fresh prefab, so the enemy's and the boss's DeathEff and the two
        // SpawnEff prefabs are all separate objects.
        Host.Add<ParticleSystem>(effect).duration = 0.5f;
        return Host.MarkPrefab(effect);
    }

    private static GameObject DropItem(string name, float scoreValue)
    {
        // Tagged DropItem, with a body and a collider so that ball contact reaches DropItemHealth,
        // whose scoreValue is the coin's base points (100 here).
        GameObject drop = Host.Create(name, "DropItem");
        Host.Add<Rigidbody2D>(drop);
        Host.Add<Collider2D>(drop);
        Host.Add<DropItemHealth>(drop).scoreValue = scoreValue;
        return drop;
    }

    private static void Boss()
    {
        GameObject block = Host.Create("Win_Exit_Block");
        Host.Add<Collider2D>(block);
        Host.Add<BossWin_Exit_Block_On>(block);
        GameObject boss = Host.Create("Dragon", "BossEnemy");
        Host.Add<Collider2D>(boss);
        BossEnemyHealth health = Host.Add<BossEnemyHealth>(boss);
        health.enemyHP = 10;
        health.deathEffPrefab = Effect("DeathEff");
        health.hpSlider = Host.Add<Slider>(Host.Create("HPSlider", parent: boss));
    }
}
