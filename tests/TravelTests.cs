/*
 * Checks travel between areas: zone triggers, the MapMove jump methods, fade-out and warp panels,
 * scene-start cleanup and the music fade. Each test or case starts with Host.Reset, builds the few
 * objects the scripts look up by name or tag, and runs one frame so they start. It then triggers
 * or calls the script and advances time. The Zones table drives one travel check per row, and Ball
 * builds the player and music objects that the zone and music tests share.
 */
using System;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 9: travel between areas.
public class TravelTests : SceneTest
{
    // tag, scene, x, y, stair sound (1) or not (0), music fade (1) or not (0)
    private const string Zones = @"
OutField_b_Move OutField_b_Scene 10 13.5 1 1|OutField_a_Move OutField_a_Scene -7.9 7.3 1 1
Dungeon_a_In Dungeon_a00_Scene 7 6 1 1|Dungeon_a_Out1 OutField_a_Scene -2.4 10 1 1
Dungeon_a_Out2 OutField_a_Scene 8.64 29.5 1 1|Dungeon_a_B1F_In Dungeon_a02_Scene -6.72 30 1 1
Dungeon_a_B1F_Out Dungeon_a00_Scene 7 6 1 1|Dungeon_a_B2F_In Dungeon_a01_Scene 8.15 21.5 1 1
Dungeon_a_B2F_Out Dungeon_a00_Scene 7 6 1 1|OutField_c_Move OutField_c_Scene -8.16 6.5 1 1
Dungeon_a_In2 Dungeon_a02_Scene 7.68 7.8 1 1|Dungeon_b_In Dungeon_b00_Scene 8 6.8 1 1
Dungeon_b_Out OutField_a_Scene -3.3 26.5 1 1|Dungeon_c_In Dungeon_c00_Scene -7.9 2.9 1 1
Dungeon_c_Out OutField_b_Scene -1.8 26.1 1 1|Dungeon_c_B1F_1_In Dungeon_c01_Scene 5.75 30.2 1 1
Dungeon_c_B1F_1_Out OutField_b_Scene -8.64 6.95 1 1|Dungeon_c_B1F_2_In Dungeon_c02_Scene -8.17 25 1 1
Dungeon_c_B1F_2_Out Dungeon_c00_Scene -7.9 2.9 1 1|Dungeon_d_In Dungeon_d00_Scene 8 7.35 1 1
Dungeon_d_Out OutField_b_Scene -5.55 5.05 1 1|Dungeon_e_In Dungeon_e00_Scene 8 4.7 1 1
Dungeon_e_Out OutField_c_Scene -3 27 1 1|Dungeon_e_sky_In Dungeon_e01_Scene -8 6 0 1
Dungeon_e_sky_Out Dungeon_e00_Scene -8 27.5 1 1|Dungeon_e_last_In Dungeon_e02_Scene 8 6 1 1
Dungeon_e_last_Out Dungeon_e01_Scene -1.9 27 1 1|BossShadow1 EncountEvent00 -7 6.5 0 0
Dungeon_b_Boss_Out Dungeon_b00_Scene 7.2 27.9 1 1|BossBattle_a_Out Dungeon_b00_Scene 7.2 27.9 1 1
BossShadow1_z EncountEvent00_Z -8 11.3 0 0|BossBattle_a_Z_Out Dungeon_c02_Scene 4.2 13.3 1 1
BossShadow2 EncountEvent02 -7 6.5 0 0|Dungeon_d_Boss_Out Dungeon_d00_Scene -4.3 29.8 1 1
BossBattle_b_Out Dungeon_d00_Scene -4.3 29.8 1 1|BossShadow2_z EncountEvent02_Z -8 11.3 0 0
BossBattle_b_Z_Out Dungeon_c02_Scene -4.2 13.3 1 1|BossShadow3 EncountEvent04 -7 6.5 0 0
Dungeon_e_Boss_Out Dungeon_e02_Scene 5.5 12.7 1 1|BossBattle_c_Out Dungeon_e02_Scene 5.5 12.7 1 1
EncountShadow1 EncountEvent01 -8 0.6 0 0|EncountBattle_a_Out OutField_a_Scene 6.95 20.3 1 1
EncountShadow2 EncountEvent03 -8 0.6 0 0|EncountBattle_b_Out OutField_b_Scene -2.5 22 1 1
EncountShadow3 EncountEvent05 -8 0.6 0 0|EncountBattle_c_Out OutField_c_Scene 3.85 14 1 1
Town_a_In Town_a_Scene 8.64 12 1 1|Town_a_Out OutField_b_Scene 7.2 -1.6 1 1
Town_a_Room_In Town_a_Room_Scene 5.1 2.8 1 1|Town_a_Room_Out Town_a_Scene -3.6 5.2 1 1
Sky_In Sky_Scene -2.15 30 0 1|Sky_Out OutField_a_Scene 2.7 27 1 1
BigTree_In BigTree_Scene 7.5 8 1 1|BigTree_Out OutField_a_Scene 6.85 9.68 1 1
Castle_In Castle_Scene 7.15 7 1 1|Castle_Out OutField_c_Scene 8.17 19.5 1 1";

    /// <summary>
    /// Ball adds two AudioSources to the player. Only the second is returned as stairs, and each
    /// row's stair column is checked against its play count. The BGM object, tagged Audio, carries
    /// the AudioFade whose volume the tests read.
    /// </summary>
    public static GameObject Ball(out AudioSource stairs, out AudioSource music)
    {
        GameObject ball = Host.Create("PlayerBall", "Player");
        Host.Add<AudioSource>(ball);
        stairs = Host.Add<AudioSource>(ball);
        PlayerBallPosition position = Host.Add<PlayerBallPosition>(ball);
        position.ball = ball;
        position.smokeEf = Host.Create("SmokeEf");
        position.playerGraph = Host.Create("PlayerGraph");
        position.spwanEffPrefab = OpeningField.Effect("SpawnEff");
        GameObject bgm = Host.Create("BGM", "Audio");
        music = Host.Add<AudioSource>(bgm);
        Host.Add<AudioFade>(bgm);
        return ball;
    }

    [Fact]
    public void EveryZoneLoadsItsSceneAndPlacesTheBallWithTimeBackToNormal()
    {
        // Rows are split on both newlines and bars; RemoveEmptyEntries drops the empty piece left
        // by the leading newline. For example, Dungeon_e_sky_In expects Dungeon_e01_Scene, the
        // ball at (-8, 6, 0), no stair sound, and music volume below 1.
        foreach (string row in Zones.Replace("\n", "|").Split('|', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] z = row.Trim().Split(' ');
            // Each row starts from a reset host, so one zone's loaded scene and time scale cannot
            // carry into the next.
            Host.Reset();
            GameObject ball = Ball(out AudioSource stairs, out AudioSource music);
            GameObject zone = Host.Create("Zone", z[0]);
            Host.Frame();
            // The time scale is set to 0.5 before the trigger, so the later check of 1 shows that
            // travel restores normal time.
            Time.timeScale = 0.5f;
            Host.Trigger(ball, zone);
            // No scene loads on the trigger itself; the scene is expected only after 0.05 s.
            Assert.Equal("", Host.ActiveScene);
            Host.Run(0.05f);
            Assert.True(z[1] == Host.ActiveScene, z[0] + " loaded " + Host.ActiveScene);
            Assert.Equal(new Vector3(float.Parse(z[2]), float.Parse(z[3]), 0), ball.transform.position);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(int.Parse(z[4]), stairs.playCount);
            // The music column is compared with whether the volume has dropped below 1.
            Assert.Equal(z[5] == "1", music.volume < 1f);
        }
    }

    [Fact]
    public void EachJumpLoadsItsOwnSceneAndMovesThePlayer()
    {
        Host.Reset();
        GameObject player = Host.Create("PlayerBall", "Player");
        MapMove map = Host.Add<MapMove>(Host.Create("MapMove"));
        map.player = player;
        Host.Frame();
        // The jump methods are found by name prefix and sorted by name, so the order of calls, and
        // with it the last active scene, stays fixed.
        MethodInfo[] jumps = typeof(MapMove).GetMethods().Where(m => m.Name.StartsWith("jump")).OrderBy(m => m.Name).ToArray();
        Assert.Equal(27, jumps.Length);
        foreach (MethodInfo jump in jumps)
        {
            // The player is moved to x 100 before each jump, so a jump that places the player
            // shows up as a different x.
            player.transform.position = new Vector3(100, 100, 0);
            jump.Invoke(map, null);
            Assert.True(player.transform.position.x != 100 && Host.IsActive(player), jump.Name);
        }
        // All 27 jumps must load 27 different scenes.
        Assert.Equal(27, Host.LoadedScenes.Distinct().Count());
        Assert.Equal("EncountBattle_c_Scene", Host.ActiveScene);
    }

    private static Image Panel(string name, out GameObject panel)
    {
        panel = Host.Create(name);
        return Host.Add<Image>(panel);
    }

    [Fact]
    public void FadeTriggersSlowTimeAndCoverTheScreenEvenWhileSlowed()
    {
        foreach (bool white in new[] { false, true })
        {
            Host.Reset();
            GameObject ball = Host.Create("PlayerBall", "Player");
            // The same check runs for the black and the white trigger, each with its own named
            // panel.
            Image image = Panel(white ? "FadeOutPanel_White" : "FadeOutPanel_Black", out GameObject panel);
            Host.Set(Host.Add<FadeOutManager>(panel), "Background", image);
            GameObject trigger = Host.Create("Trigger");
            if (white) Host.Add<FadeOutTrigger_White>(trigger);
            else Host.Add<FadeOutTrigger_Black>(trigger);
            Host.Frame();
            Assert.False(image.enabled);
            Host.Trigger(ball, trigger);
            // The trigger slows time to 0.01, yet the panel must be about half covered at 0.25 s
            // and fully opaque by 0.55 s.
            Assert.Equal(0.01f, Time.timeScale);
            Host.Run(0.25f);
            Assert.InRange(image.canvasRenderer.GetAlpha(), 0.4f, 0.6f);
            Host.Run(0.3f);
            Assert.Equal(1f, image.canvasRenderer.GetAlpha());
        }
    }

    [Fact]
    public void TheWarpFadeGoesOutThenInThenStops()
    {
        Host.Reset();
        GameObject ball = Host.Create("PlayerBall", "Player");
        Image image = Panel("FadeOutPanel_Warpfade", out GameObject panel);
        // The WarpFadeManager's Background field is filled by name with the panel image.
        Host.Set(Host.Add<WarpFadeManager>(panel), "Background", image);
        GameObject trigger = Host.Create("WarpZone");
        Host.Add<WarpFadeTrigger>(trigger);
        AudioSource sound = Host.Add<AudioSource>(trigger);
        Host.Add<Warp_SE>(trigger);
        Host.Frame();
        Host.Trigger(ball, trigger);
        Assert.True(image.enabled);
        Assert.Equal(1, sound.playCount);
        // After 0.4 s the panel is fully opaque. The time scale is then set back to 1 before the
        // fade-in runs.
        Host.Run(0.4f);
        Assert.Equal(1f, image.canvasRenderer.GetAlpha());
        Time.timeScale = 1f;
        Host.Run(0.45f);
        // At 0.85 s the panel is partly faded in and still enabled; by 1.05 s it is clear and
        // disabled.
        Assert.InRange(image.canvasRenderer.GetAlpha(), 0.1f, 0.9f);
        Assert.True(image.enabled);
        Host.Run(0.2f);
        Assert.Equal(0f, image.canvasRenderer.GetAlpha());
        Assert.False(image.enabled);
    }

    [Fact]
    public void ANewSceneClearsItsPanelShowsItsNameAndDropsTheObjectsOfTheLastOne()
    {
        Host.Reset();
        GameObject leftover = Host.Create("OnloadObjects");
        Image cover = Panel("FadeInPanel", out GameObject coverPanel);
        Host.Set(Host.Add<FadeInManager>(coverPanel), "Background", cover);
        GameObject nameRoot = Host.Create("PlaceNameCanvas");
        GameObject nameImage = Host.Create("PlaceName", parent: nameRoot);
        Host.Add<Image>(nameImage);
        Host.Add<PlaceNameManager>(nameImage);
        Host.Add<OnloadDestroy>(Host.Create("OnloadDestroy"));
        Host.Frame();
        // In the first frame, OnloadDestroy removes the object named OnloadObjects, and the cover
        // panel starts enabled.
        Assert.True(Host.IsDestroyed(leftover));
        Assert.True(cover.enabled);
        // By 0.55 s the cover is clear and disabled, and the place name canvas is showing.
        Host.Run(0.55f);
        Assert.Equal(0f, cover.canvasRenderer.GetAlpha());
        Assert.False(cover.enabled);
        Assert.True(Host.IsActive(nameRoot));
        Host.Run(0.6f);
        // At 1.15 s the name image is partly transparent; by 1.45 s its canvas is hidden.
        Assert.InRange(nameImage.GetComponent<Image>().color.a, 0.01f, 0.9f);
        Host.Run(0.3f);
        Assert.False(Host.IsActive(nameRoot));
    }

    [Fact]
    public void TheMusicFadesOutOverAHundredFramesAndBackIn()
    {
        Host.Reset();
        Ball(out AudioSource stairs, out AudioSource music);
        Host.Frame();
        AudioFade fade = music.GetComponent<AudioFade>();
        // Fading out halves the volume at once.
        fade.AudioFadeOut();
        Assert.Equal(0.5f, music.volume);
        // After 99 frames the source is still enabled. On the 100th frame the volume reaches 0 and
        // the source is disabled.
        Host.Run(99 * Host.FrameTime);
        Assert.True(music.enabled);
        Host.Frame();
        Assert.Equal(0f, music.volume);
        Assert.False(music.enabled);
        // Fading in re-enables the source at once, and the volume is back at 1 after 100 frames.
        fade.AudioFadeIn();
        Assert.True(music.enabled);
        Host.Run(100 * Host.FrameTime);
        Assert.Equal(1f, music.volume);
    }
}
