/*
 * Tests the gallery piece, gallery screen, collection navigation, tab, high score, language and
 * share scripts. Each test begins with Host.Reset and then writes the PlayerPrefs it needs.
 * Scripts with many GameObject fields are filled by field name through Host.Set, and SetFields
 * builds the numbered names. Input comes from Host.Press, Host.Trigger or direct calls to public
 * methods. Results are read from active flags, play counts, label text and PlayerPrefs.
 */
using System;
using System.IO;
using System.Linq;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 19 to 23: gallery pieces, collection screens, high score and result, language, share.
public class CollectionTests : SceneTest
{
    /// <summary>
    /// Returns an inactive object, so a test can see a script switch it on.
    /// </summary>
    private static GameObject Hidden(string name)
    {
        GameObject go = Host.Create(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Makes one object per number from "from" to "to" inclusive, named with the prefix and a
    /// two-digit number, and assigns it to the script's field of that name. For example, galleryCG
    /// with 1 to 16 gives galleryCG01 to galleryCG16, and index i - from holds number i.
    /// </summary>
    private static GameObject[] SetFields(MonoBehaviour script, string prefix, int from, int to, bool active)
    {
        GameObject[] objects = new GameObject[to - from + 1];
        for (int i = from; i <= to; i++)
        {
            objects[i - from] = active ? Host.Create(prefix + i.ToString("00")) : Hidden(prefix + i.ToString("00"));
            Host.Set(script, prefix + i.ToString("00"), objects[i - from]);
        }
        return objects;
    }

    [Fact]
    public void EachPieceSavesItsFlagAndPlaysTheBannerOfTheSystemLanguage()
    {
        Host.Reset();
        Host.Language = SystemLanguage.Japanese;
        Host.Add<GalleryFlags>(Host.Create("GalleryFlags"));
        foreach (string name in new[] { "PieceGetImage_en", "PieceGetImage_jp", "PieceGetImage_cnS", "PieceGetImage_cnT" })
        {
            GameObject banner = Host.Create(name);
            // Each banner starts with its Image disabled, so the matching banner is seen turning
            // on and, after 2.2 s, off again.
            Host.Add<Image>(banner).enabled = false;
            Host.Add<AudioSource>(banner);
            Host.Add<PieceGet>(banner);
        }
        GameObject ball = Host.Create("PlayerBall", "Player");
        GameObject sub = Host.Create("SubBall", "SubPlayer");
        GameObject[] pieces = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            pieces[i] = Host.Create("Piece" + (i + 1));
            // Finds gGetFlag01 to gGetFlag08 by name in the Scripts assembly. Pieces 1, 3, 5 and 7
            // are later hit by the Player ball and the others by the SubPlayer ball, so both tags
            // must set a flag.
            Type type = Type.GetType("gGetFlag0" + (i + 1) + ", Scripts");
            typeof(Host).GetMethod("Add").MakeGenericMethod(type).Invoke(null, new object[] { pieces[i] });
        }
        Host.Frame();
        // A trigger from an untagged object must leave GalleryFlags01 at 0.
        Host.Trigger(Host.Create("Rock"), pieces[0]);
        Assert.Equal(0, PlayerPrefs.GetInt("GalleryFlags01"));
        for (int i = 0; i < 8; i++) Host.Trigger(i % 2 == 0 ? ball : sub, pieces[i]);

        Assert.All(Enumerable.Range(1, 8), n => Assert.Equal(1, PlayerPrefs.GetInt("GalleryFlags0" + n)));
        Assert.Equal(0, PlayerPrefs.GetInt("GalleryFlags09"));
        GameObject jp = GameObject.Find("PieceGetImage_jp");
        // With Japanese as the language, only the _jp banner sounds, once for each of the eight
        // pieces, while _en stays at 0.
        Assert.Equal(8, jp.GetComponent<AudioSource>().playCount);
        Assert.Equal(0, GameObject.Find("PieceGetImage_en").GetComponent<AudioSource>().playCount);
        Assert.True(jp.GetComponent<Image>().enabled);
        Host.Run(2.2f);
        Assert.False(jp.GetComponent<Image>().enabled);
    }

    [Fact]
    public void TheGalleryShowsExactlyTheIllustrationsWhoseFlagsAreSaved()
    {
        Host.Reset();
        PlayerPrefs.SetInt("GalleryFlags03", 1);
        PlayerPrefs.SetInt("GalleryFlags16", 1);
        // A value of 2 leaves illustration 5 hidden, so only 1 counts as unlocked.
        PlayerPrefs.SetInt("GalleryFlags05", 2);
        PlayerPrefs.SetInt("WorldGalleryFlags03", 1);
        PlayerPrefs.SetInt("WorldGalleryFlags07", 1);
        GalleryManager gallery = Host.Add<GalleryManager>(Host.Create("GalleryManager"));
        GameObject[] cg = SetFields(gallery, "galleryCG", 1, 16, false);
        WorldGalleryManager world = Host.Add<WorldGalleryManager>(Host.Create("WorldGalleryManager"));
        GameObject[] wcg = SetFields(world, "WgalleryCG", 2, 12, false);
        GameObject[] stars = SetFields(world, "WgalleryStar", 2, 12, false);
        Host.Frame();
        // World numbers run from 2 to 12 and sit at index n - 2. A number counts as shown only
        // when its image and its star are both active.
        Assert.Equal(new[] { 3, 16 }, Enumerable.Range(1, 16).Where(n => Host.IsActive(cg[n - 1])));
        Assert.Equal(new[] { 3, 7, 11 }, Enumerable.Range(2, 11).Where(n => Host.IsActive(wcg[n - 2]) && Host.IsActive(stars[n - 2])));

        // These flags are saved after the first frame, so showing them on the next Host.Frame
        // means the screens re-read PlayerPrefs each update.
        PlayerPrefs.SetInt("GalleryFlags01", 1);
        PlayerPrefs.SetInt("WorldGalleryFlags09", 1);
        Host.Frame();
        Assert.True(Host.IsActive(cg[0]) && Host.IsActive(wcg[7]));
    }

    [Theory]
    [InlineData(15, 0, false)]
    [InlineData(16, 1, true)]
    public void CompletionImagesNeedAllSixteenPiecesAndExBossImagesTheirRecords(int pieces, int exBoss, bool complete)
    {
        Host.Reset();
        for (int n = 1; n <= pieces; n++) PlayerPrefs.SetInt("GalleryFlags" + n.ToString("00"), 1);
        PlayerPrefs.SetInt("ExBoss2Won", exBoss);
        GalleryComp00 comp = Host.Add<GalleryComp00>(Host.Create("Comp00"));
        // The objects expected to appear on completion start hidden, while Font1 and both covers
        // start active so that hiding them can be seen.
        comp.CompGraph = Hidden("CompGraph");
        comp.Font1 = Host.Create("Font1");
        comp.Font2 = Hidden("Font2");
        comp.exBossGraph1 = Hidden("ExBoss1");
        comp.exBossGraph2 = Hidden("ExBoss2");
        GalleryComp01 comp1 = Host.Add<GalleryComp01>(Host.Create("Comp01"));
        comp1.CompBoss1 = Hidden("CompBoss1");
        comp1.CompBoss2 = Hidden("CompBoss2");
        GameObject cover9 = Host.Create("Cover9"), cover10 = Host.Create("Cover10"), flipper = Hidden("Flipper");
        Host.Add<GalleryComp02>(Host.Create("Comp02")).stopperGraph = cover9;
        Host.Add<GalleryComp03a>(Host.Create("Comp03a")).stopperGraph = cover10;
        Host.Add<GalleryComp03b>(Host.Create("Comp03b")).flipperGraph = flipper;
        // Overrides the loop's value for piece 10. In the 15-piece case it becomes 0, leaving
        // pieces 1 to 9 and 11 to 15 saved. In the 16-piece case it stays 1.
        PlayerPrefs.SetInt("GalleryFlags10", complete ? 1 : 0);
        Host.Frame();
        Assert.Equal(complete, Host.IsActive(comp.CompGraph) && Host.IsActive(comp.Font2) && !Host.IsActive(comp.Font1));
        Assert.Equal(complete, Host.IsActive(comp1.CompBoss1) && Host.IsActive(comp1.CompBoss2));
        Assert.Equal(complete, Host.IsActive(comp.exBossGraph2));
        Assert.False(Host.IsActive(comp.exBossGraph1));
        Assert.False(Host.IsActive(cover9));
        // Cover9 is hidden in both cases, while Cover10 hides and the flipper shows only on
        // completion.
        Assert.Equal(complete, !Host.IsActive(cover10) && Host.IsActive(flipper));
    }

    [Theory]
    [InlineData(typeof(Collection1_Move1), "Special2", "KB_Collection", "Collection2_Scene")]
    [InlineData(typeof(Collection1_Move2), "Action", "KB_Back", "TitleScene2")]
    [InlineData(typeof(Collection2_Move1), "Special2", "KB_Collection", "Collection2_Scene")]
    [InlineData(typeof(Collection2_Move2), "Action", "KB_Back", "TitleScene2")]
    [InlineData(typeof(Collection3_Move1), "Special1", "KB_Credit", "Collection3_Scene")]
    [InlineData(typeof(Collection3_Move2), "Action", "KB_Back", "Collection1_Scene")]
    public void EachCollectionButtonFadesAndLoadsItsSceneOnce(Type script, string action, string key, string scene)
    {
        Host.Reset();
        GameObject panel = Host.Create("FadeOutPanel_Black");
        Image image = Host.Add<Image>(panel);
        // Hands the fade panel's Image to FadeOutManager's Background field by name.
        Host.Set(Host.Add<FadeOutManager>(panel), "Background", image);
        GameObject bgm = Host.Create("BGM", "Audio");
        AudioSource music = Host.Add<AudioSource>(bgm);
        Host.Add<AudioFade>(bgm);
        GameObject button = Host.Create("Button");
        AudioSource tap = Host.Add<AudioSource>(button);
        OpeningField.Input(button);
        typeof(Host).GetMethod("Add").MakeGenericMethod(script).Invoke(null, new object[] { button });
        Host.Frame();
        // Presses both the action and the key. One tap sound and a single entry in LoadedScenes
        // show that the second press changes nothing.
        Host.Press(button, action);
        Host.Press(button, key);
        Assert.True(image.enabled);
        Assert.Equal(1, tap.playCount);
        // After 0.55 s the scene has loaded, the fade image is fully opaque and the BGM volume has
        // dropped below 1.
        Host.Run(0.55f);
        Assert.Equal(new[] { scene }, Host.LoadedScenes);
        Assert.Equal(1f, image.canvasRenderer.GetAlpha());
        Assert.True(music.volume < 1f);
    }

    [Fact]
    public void TabsPageOneToTwelveAndWrapBothWays()
    {
        Host.Reset();
        GameObject pager = Host.Create("TubChange");
        OpeningField.Input(pager);
        TubChange tabs = Host.Add<TubChange>(pager);
        string[] names = { "Tub_Story1", "Tub_Story2", "Tub_Story3", "Tub_Story4", "Tub_Illust1", "Tub_Illust2",
            "Tub_Illust3", "Tub_Illust4", "Tub_Illust5", "Tub_Illust6", "Tub_Illust7", "Tub_Illust8" };
        GameObject[] pages = names.Select((n, i) => i == 0 ? Host.Create(n) : Hidden(n)).ToArray();
        for (int i = 0; i < 12; i++) Host.Set(tabs, names[i], pages[i]);
        Host.Frame();
        // Lists the page numbers, 1 to 12, whose objects are active. Each step expects exactly
        // one.
        Func<int[]> shown = () => Enumerable.Range(1, 12).Where(n => Host.IsActive(pages[n - 1])).ToArray();

        // From page 1, left wraps to 12 and R1 wraps back to 1. The loop then uses R_Touch on even
        // pages and R1 on odd ones, showing that both move forward by one.
        tabs.L_Touch();
        Assert.Equal(new[] { 12 }, shown());
        Host.Press(pager, "R1");
        Assert.Equal(new[] { 1 }, shown());
        for (int page = 2; page <= 12; page++)
        {
            if (page % 2 == 0) tabs.R_Touch(); else Host.Press(pager, "R1");
            Assert.Equal(new[] { page }, shown());
        }
        // From page 12, R1 wraps to 1, and two L1 presses step back through 12 to 11.
        Host.Press(pager, "R1");
        Assert.Equal(new[] { 1 }, shown());
        Host.Press(pager, "L1");
        Host.Press(pager, "L1");
        Assert.Equal(new[] { 11 }, shown());
    }

    [Fact]
    public void AHigherScoreIsSavedWithItsLevelAndTimeAndUnlocksPiecesAtEachFiftyThousand()
    {
        Host.Reset();
        Host.Language = SystemLanguage.ChineseTraditional;
        Host.Add<GalleryFlags>(Host.Create("GalleryFlags"));
        // The saved 40000 is below the checked 120000, so the new score is saved with level 7 and
        // the time. 120000 passes 50000 and 100000, which unlocks GalleryFlags11 and 12 but not
        // 13.
        PlayerPrefs.SetFloat("HighScore", 40000);
        ScoreManager.checkedScore = 120000;
        LevelManager.level = 7;
        GameObject high = Host.Create("HighScoreLabel");
        TextMeshProUGUI label = Host.Add<TextMeshProUGUI>(high);
        AudioSource fanfare = Host.Add<AudioSource>(high);
        HighScoreManager manager = Host.Add<HighScoreManager>(high);
        manager.HighScoreTimeLabel = Host.Add<TextMeshProUGUI>(Host.Create("HighTimeLabel"));
        ParticleSystem[] effects = new ParticleSystem[4];
        string[] names = { "local_En", "local_Jp", "local_CnS", "local_CnT" };
        for (int i = 0; i < 4; i++)
        {
            GameObject effect = Host.Create(names[i]);
            effects[i] = Host.Add<ParticleSystem>(effect);
            Host.Add<HighScoreEffect_On>(effect);
            Host.Set(manager, names[i], effect);
        }
        GameObject result = Host.Create("ResoltScoreLabel");
        TextMeshProUGUI resultLabel = Host.Add<TextMeshProUGUI>(result);
        Host.Add<ResoltScoreManager>(result).ThisScoreTimeLabel = Host.Add<TextMeshProUGUI>(Host.Create("ThisTimeLabel"));
        Host.Frame();
        Host.Frame();

        Assert.Equal("Lv.7 / Sc:120,000", label.text);
        Assert.Equal("Lv.7 / Sc:120,000", resultLabel.text);
        Assert.Equal(PlayerPrefs.GetString("HighTime"), manager.HighScoreTimeLabel.text);
        // The time label equals the saved HighTime and has the form yyyy/MM/dd HH:mm:ss.
        Assert.Matches(@"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d$", manager.HighScoreTimeLabel.text);
        Assert.Equal(1, fanfare.playCount);
        // With Traditional Chinese as the language, only the fourth effect, local_CnT, plays.
        Assert.Equal(new[] { false, false, false, true }, effects.Select(e => e.isPlaying));
        Assert.Equal(new[] { 1, 1, 0 }, new[] { "GalleryFlags11", "GalleryFlags12", "GalleryFlags13" }.Select(PlayerPrefs.GetInt));

        Host.Reset();
        // The saved 200000 is above the checked 120000, so the stored high score stays and no
        // fanfare plays.
        PlayerPrefs.SetFloat("HighScore", 200000);
        ScoreManager.checkedScore = 120000;
        HSreset reset = Host.Add<HSreset>(Host.Create("HSreset"));
        GameObject again = Host.Create("HighScoreLabel");
        Host.Add<TextMeshProUGUI>(again);
        HighScoreManager second = Host.Add<HighScoreManager>(again);
        Host.Add<AudioSource>(again);
        second.HighScoreTimeLabel = Host.Add<TextMeshProUGUI>(Host.Create("HighTimeLabel"));
        foreach (string name in names) Host.Set(second, name, Host.Create(name));
        Host.Add<GalleryFlags>(Host.Create("GalleryFlags"));
        Host.Frame();
        Assert.Equal(200000f, PlayerPrefs.GetFloat("HighScore"));
        Assert.Equal(0, again.GetComponent<AudioSource>().playCount);
        // Resetting removes the HighScore key and the gallery flags, including GalleryFlags14.
        reset.OnClick();
        Assert.False(PlayerPrefs.HasKey("HighScore") || PlayerPrefs.HasKey("GalleryFlags14"));
    }

    [Theory]
    [InlineData(SystemLanguage.English, -1, "En")]
    [InlineData(SystemLanguage.Japanese, -1, "Jp")]
    [InlineData(SystemLanguage.ChineseSimplified, -1, "CnS")]
    [InlineData(SystemLanguage.ChineseTraditional, -1, "CnT")]
    [InlineData(SystemLanguage.Chinese, 0, "CnS")]
    [InlineData(SystemLanguage.Chinese, 1, "CnT")]
    public void ScreensShowTheTextOfTheSystemLanguageAndPlainChineseFollowsTheToggle(SystemLanguage language, int saved, string shown)
    {
        Host.Reset();
        Host.Language = language;
        // A saved value of -1 writes no toggle flag.
        if (saved >= 0) PlayerPrefs.SetInt("cnScnT_cangeFlag", saved);
        GameObject toggleObject = Hidden("ChangeToggle");
        Toggle toggle = Host.Add<Toggle>(toggleObject);
        Change_cnS_cnT change = Host.Add<Change_cnS_cnT>(Host.Create("Change"));
        change.toggle = toggle;
        // Wires the toggle to the script here. Because isOn raises onValueChanged only when its
        // value changes, flipping it below always calls OnToggleChanged.
        toggle.onValueChanged.AddListener(on => change.OnToggleChanged());
        Host.Add<ChangeButton_OnOff>(Host.Create("ChangeButton")).toggle = toggleObject;
        string[] codes = { "En", "Jp", "CnS", "CnT" };
        Localization text = Host.Add<Localization>(Host.Create("Localization"));
        Localization_Title title = Host.Add<Localization_Title>(Host.Create("Localization_Title"));
        foreach (string code in codes)
        {
            // Only the English objects start active, so each script must hide English and show its
            // own language.
            Host.Set(text, "local_" + code, code == "En" ? Host.Create("Text" + code) : Hidden("Text" + code));
            Host.Set(title, "local_" + code, code == "En" ? Host.Create("Title" + code) : Hidden("Title" + code));
        }
        Host.Frame();
        Assert.Equal(new[] { shown }, codes.Where(c => Host.IsActive(Host.Get<GameObject>(text, "local_" + c))));
        Assert.Equal(new[] { shown }, codes.Where(c => Host.IsActive(Host.Get<GameObject>(title, "local_" + c))));
        // The toggle object is shown only for plain Chinese.
        Assert.Equal(language == SystemLanguage.Chinese, Host.IsActive(toggleObject));

        if (language != SystemLanguage.Chinese) return;
        // Flipping writes 1 - saved, so 0 becomes 1, both to cnScnT_cangeFlag and to the value
        // cnS_cnT_cangeFlag_Throw returns. After one more frame the title shows the other script:
        // saved 1 gives CnS and saved 0 gives CnT.
        toggle.isOn = !toggle.isOn;
        Assert.Equal(1 - saved, PlayerPrefs.GetInt("cnScnT_cangeFlag"));
        Assert.Equal(1 - saved, Change_cnS_cnT.cnS_cnT_cangeFlag_Throw());
        Host.Frame();
        Assert.Equal(new[] { saved == 1 ? "CnS" : "CnT" }, codes.Where(c => Host.IsActive(Host.Get<GameObject>(title, "local_" + c))));
    }

    [Theory]
    [InlineData(SystemLanguage.English, "#BravePinball")]
    [InlineData(SystemLanguage.Japanese, "#ピンボルアの勇者")]
    [InlineData(SystemLanguage.ChineseSimplified, "#弹球勇者")]
    [InlineData(SystemLanguage.ChineseTraditional, "#彈球勇者")]
    public void ShareTakesAScreenshotThenHandsTheShareSheetTheHashtagAndTheImage(SystemLanguage language, string hashtag)
    {
        Host.Reset();
        Host.Language = language;
        GameObject button = Host.Create("ShareButton");
        AudioSource tap = Host.Add<AudioSource>(button);
        ShareController share = Host.Add<ShareController>(button);
        Host.Frame();
        // The tap sound plays at once. Nothing reaches SocialConnector.shared by 0.9 s, and
        // exactly one entry is there by 1.1 s.
        share.Share();
        Assert.Equal(1, tap.playCount);
        Host.Run(0.9f);
        Assert.Empty(SocialConnector.SocialConnector.shared);
        Host.Run(0.2f);
        string[] sent = SocialConnector.SocialConnector.shared.Single();
        // The first element is the language's hashtag. The third is the path of an existing .png
        // file directly in Application.persistentDataPath.
        Assert.Equal(hashtag, sent[0].Trim());
        Assert.Equal(Application.persistentDataPath, Path.GetDirectoryName(sent[2]));
        Assert.EndsWith(".png", sent[2]);
        Assert.True(File.Exists(sent[2]));
    }
}
