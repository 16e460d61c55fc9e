/*
 * Checks the score label, experience-driven level-ups, the score-bonus multiplier table and item
 * pickups on a field from OpeningField.Build. ScoreManager and LevelManager are reached through
 * their labels and read back both from the label text and from static getters, so these tests pin
 * down the text format and the shared static values. The LevelCheck methods of five health scripts
 * all write the same bonus label, and each is compared with the Expected table. The item tests
 * collide or trigger the ball with items and read the summed score.
 */
using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 4 and 5: score, experience, level, multipliers, and the items.
public class ScoreAndLevelTests : SceneTest
{
    [Fact]
    public void ScoreLabelUsesSeparatorsAndStopsAtTheCap()
    {
        OpeningField field = OpeningField.Build();
        ScoreManager score = field.scoreLabel.GetComponent<ScoreManager>();
        score.AddScore(1234567);
        // Adding 1234567 to an empty score shows comma group separators after the "Sc:" prefix.
        Assert.Equal("Sc:1,234,567", field.scoreLabel.text);
        score.AddScore(999999999);
        string capped = field.scoreLabel.text;
        // Once 999999999 is reached, a further 5000000 changes neither the text nor the stored
        // score.
        score.AddScore(5000000);
        Assert.Equal(capped, field.scoreLabel.text);
        Assert.Equal(999999999f, ScoreManager.getScore());
    }

    [Fact]
    public void AGainPastSeveralThresholdsRaisesTheLevelToTheHighestAndPlaysEachBanner()
    {
        OpeningField field = OpeningField.Build();
        GameObject banner = GameObject.Find("LvUpImage1_en");
        // 12000 experience in one call passes three thresholds: Lv.4 with ×1.3, and the banner
        // sound plays once per level gained.
        field.levelLabel.GetComponent<LevelManager>().ExpScore(12000);
        Assert.Equal("Lv.4", field.levelLabel.text);
        Assert.Equal("×1.3", field.bonusLabel.text);
        Assert.Equal(3, banner.GetComponent<AudioSource>().playCount);
        Assert.True(banner.GetComponent<Image>().enabled);
        // The banner image is expected to hide again within 3 s.
        Host.Run(3f);
        Assert.False(banner.GetComponent<Image>().enabled);
    }

    [Fact]
    public void TheLevelRisesAgainAfterAResetAndAReloadedSceneKeepsIt()
    {
        OpeningField field = OpeningField.Build();
        LevelManager first = field.levelLabel.GetComponent<LevelManager>();
        first.ExpScore(5500);
        first.LevelReset();
        // After LevelReset, 2500 experience is enough for Lv.2 again, the same amount that gives
        // the first level-up elsewhere.
        first.ExpScore(2500);
        Assert.Equal("Lv.2", field.levelLabel.text);

        // 2500 and 20500 make 23000. A new LevelManager on the same label then adds 2500 and
        // reaches Lv.5, so it carries on from the stored experience rather than from zero.
        first.ExpScore(20500);
        UnityEngine.Object.Destroy(first);
        LevelManager reloaded = Host.Add<LevelManager>(field.levelLabel.gameObject);
        Host.Frame();
        reloaded.ExpScore(2500);
        Assert.Equal("Lv.5", field.levelLabel.text);
    }

    // The table every LevelCheck shares: 1.1 to 1.8 for levels 2 to 9, 2.0 from 10 with 0.1 more each
    // five levels up to 3.6 at 90 to 94, then 3.7, 3.7, 3.8, 3.9 and 4.0 at 99.
    private static float Expected(int level)
    {
        // For example, level 9 gives 1 + 0.1 × 8 = 1.8, and level 10 jumps to 2.0.
        if (level < 10) return 1f + 0.1f * (level - 1);
        // Integer division groups levels in fives: 14 gives 2.0, 15 gives 2.1, and 94 gives 2 +
        // 0.1 × 16 = 3.6.
        if (level < 95) return 2f + 0.1f * ((level - 10) / 5);
        // Levels 95 to 99 index the array from 0, so 97 gives 3.8.
        return new[] { 3.7f, 3.7f, 3.8f, 3.9f, 4.0f }[level - 95];
    }

    [Fact]
    public void EveryLevelCheckGivesTheSameMultiplierStepForEachLevel()
    {
        OpeningField.Build();
        Action<int>[] checks =
        {
            GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyHealth>().LevelCheck1,
            GameObject.FindGameObjectWithTag("Item").GetComponent<ItemHealth>().LevelCheck2,
            GameObject.FindGameObjectWithTag("DropItem").GetComponent<DropItemHealth>().LevelCheck3,
            GameObject.FindGameObjectWithTag("BossEnemy").GetComponent<BossEnemyHealth>().LevelCheck4,
            GameObject.FindGameObjectWithTag("EncountEnemy").GetComponent<EncountEnemyHealth>().LevelCheck5,
        };
        TMPro.TextMeshProUGUI label = GameObject.Find("ScoreBonusLabel").GetComponent<TMPro.TextMeshProUGUI>();
        foreach (Action<int> check in checks)
        {
            for (int level = 2; level <= 99; level++)
            {
                check(level);
                // Formatting with f1 compares one decimal, so float error such as 1.2000001 cannot
                // fail the check.
                Assert.Equal("×" + Expected(level).ToString("f1"), label.text);
            }
            // After 99, calling with level 1 must leave ×4.0 in place.
            check(1);
            Assert.Equal("×4.0", label.text);
        }
    }

    [Theory]
    [InlineData(SystemLanguage.Japanese, -1, "LvUpImage1_jp")]
    [InlineData(SystemLanguage.ChineseTraditional, -1, "LvUpImage1_cnT")]
    [InlineData(SystemLanguage.Chinese, 1, "LvUpImage1_cnT")]
    [InlineData(SystemLanguage.Chinese, 0, "LvUpImage1_cnS")]
    public void TheLevelUpBannerIsTheOneOfTheSystemLanguage(SystemLanguage language, int chineseChoice, string banner)
    {
        // The language and the optional toggle are set in the callback handed to Build.
        OpeningField field = OpeningField.Build(() =>
        {
            Host.Language = language;
            // A negative chineseChoice means no toggle at all; 1 turns the toggle on and 0 leaves
            // it off.
            if (chineseChoice < 0) return;
            GameObject toggle = Host.Create("Toggle");
            Toggle box = Host.Add<Toggle>(toggle);
            Change_cnS_cnT choice = Host.Add<Change_cnS_cnT>(toggle);
            choice.toggle = box;
            // The listener is attached before isOn is set, so that setting the value can reach
            // Change_cnS_cnT.
            box.onValueChanged.AddListener(on => choice.OnToggleChanged());
            box.isOn = chineseChoice == 1;
        });
        field.levelLabel.GetComponent<LevelManager>().ExpScore(2500);
        // Exactly one banner, the one for the chosen language, plays; the English one stays
        // silent.
        Assert.Equal(1, GameObject.Find(banner).GetComponent<AudioSource>().playCount);
        Assert.Equal(0, GameObject.Find("LvUpImage1_en").GetComponent<AudioSource>().playCount);
    }

    [Fact]
    public void ItemsAddTheirScoreAtTheMultiplierOfTheLevelUntilTheBonusIsReset()
    {
        OpeningField field = OpeningField.Build();
        Host.Collide(field.ball, field.item);
        Host.Frame();
        // At ×1 the 500-point item scores 500, and the item is destroyed.
        Assert.Equal("Sc:500", field.scoreLabel.text);
        Assert.True(Host.IsDestroyed(field.item));

        LevelManager level = field.levelLabel.GetComponent<LevelManager>();
        level.ExpScore(2500);
        Assert.Equal("×1.1", field.bonusLabel.text);
        GameObject apple = Host.Create("Apple", "Item");
        Host.Add<ItemHealth>(apple).scoreValue = 500;
        Host.Frame();
        Host.Collide(field.ball, apple);
        Host.Trigger(field.ball, field.dropItem);
        // At Lv.2 with ×1.1, the apple adds 550 and the drop item adds 110, which matches a base
        // of 100. So 500 + 550 + 110 = 1160.
        Assert.Equal("Sc:1,160", field.scoreLabel.text);

        // The reset and ScoreBonusReset return the bonus to 1, so the new 500 apple and 100 coin
        // add 600, giving 1760.
        level.LevelReset();
        apple.GetComponent<ItemHealth>().ScoreBonusReset();
        field.dropItem.GetComponent<DropItemHealth>().ScoreBonusReset();
        GameObject second = Host.Create("Apple", "Item");
        Host.Add<ItemHealth>(second).scoreValue = 500;
        GameObject coin = Host.Create("Coin", "DropItem");
        Host.Add<DropItemHealth>(coin).scoreValue = 100;
        Host.Frame();
        Host.Collide(field.ball, second);
        Host.Trigger(field.ball, coin);
        Assert.Equal("Sc:1,760", field.scoreLabel.text);
    }
}
