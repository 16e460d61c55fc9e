/*
 * Tests the player's lives. Balls are lost by triggering the destroy zone in a built field. The
 * tests check the static destroy count, the life icons and ZankiImage notices, the timed game-over
 * sequence, endless mode, the plus item that gives a ball back, and the respawn point and delay
 * for each fall zone.
 */
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 6: lives, the plus item, game over and the respawns.
public class LivesTests : SceneTest
{
    /// <summary>
    /// Reports whether the named notice's Image is enabled.
    /// </summary>
    private static bool Shown(string name)
    {
        return GameObject.Find(name).GetComponent<Image>().enabled;
    }

    [Fact]
    public void TheFirstTwoFallsUpdateIconsAndNoticesAndTheThirdEndsTheGame()
    {
        OpeningField field = OpeningField.Build();
        // The first fall sets the count to 1, hides icon 0 and shows ZankiImage1 but not
        // ZankiImage3.
        Host.Trigger(field.ball, field.destroyZone);
        Assert.Equal(1, PlayerBallHealth.getDestroyCount());
        Assert.False(Host.IsActive(field.playerIcons[0]));
        Assert.True(Host.IsActive(field.playerIcons[1]) && Shown("ZankiImage1") && !Shown("ZankiImage3"));
        // 1.1 s is the respawn delay of the Destroy zone, so the ball is back before the next
        // fall.
        Host.Run(1.1f);

        Host.Trigger(field.ball, field.destroyZone);
        Assert.False(Host.IsActive(field.playerIcons[1]));
        Assert.True(Shown("ZankiImage3"));
        Host.Run(1.1f);

        // The third fall freezes time at 0.01, hides both stop canvases and plays the ball's third
        // AudioSource once.
        Host.Trigger(field.ball, field.destroyZone);
        Assert.Equal(0.01f, Time.timeScale);
        Assert.False(Host.IsActive(field.stopCanvas1) || Host.IsActive(field.stopCanvas2));
        Assert.Equal(1, field.ball.GetComponents<AudioSource>()[2].playCount);
        // After 1 s the black panel is fully opaque, but no scene has been loaded yet.
        Host.Run(1f);
        Assert.Equal(1f, GameObject.Find("FadeOutPanel_Black").GetComponent<Image>().canvasRenderer.GetAlpha());
        Assert.Equal("", Host.ActiveScene);
        // 5.5 s later the Audio-tagged source is off and GameOverScene is loaded. The count, the
        // time scale and both canvases are back to their start values.
        Host.Run(5.5f);
        Assert.False(GameObject.FindGameObjectWithTag("Audio").GetComponent<AudioSource>().enabled);
        Assert.Equal("GameOverScene", Host.ActiveScene);
        Assert.Equal(0, PlayerBallHealth.getDestroyCount());
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Host.IsActive(field.stopCanvas1) && Host.IsActive(field.stopCanvas2));
    }

    [Fact]
    public void EndlessModeLosesNothing()
    {
        OpeningField field = OpeningField.Build();
        GameObject toggle = Host.Create("ZankiMugenToggle");
        Toggle box = Host.Add<Toggle>(toggle);
        ZankiMugen mugen = Host.Add<ZankiMugen>(toggle);
        mugen.toggle = box;
        // The toggle's listener is wired by hand, so setting isOn calls OnToggleChanged.
        box.onValueChanged.AddListener(on => mugen.OnToggleChanged());
        Host.Frame();
        box.isOn = true;
        // With endless mode on, three falls leave the count at 0 and time running normally.
        for (int i = 0; i < 3; i++) Host.Trigger(field.ball, field.destroyZone);
        Assert.Equal(0, PlayerBallHealth.getDestroyCount());
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Host.IsActive(field.playerIcons[0]));
    }

    private static GameObject PlusItem()
    {
        GameObject item = Host.Create("PlusItem");
        Host.Add<Collider2D>(item);
        PlayerPlusItem plus = Host.Add<PlayerPlusItem>(item);
        plus.deathEffPrefab = OpeningField.Effect("PlusEff");
        Host.Add<SpriteRenderer>(Host.Create("Sprite", parent: item));
        // Before it returns, the item has already run for one frame and 0.25 s, and this counts
        // toward its lifetime.
        Host.Frame();
        Host.Run(0.25f);
        return item;
    }

    [Fact]
    public void ThePlusItemGivesOneBallBackButNeverBelowZero()
    {
        OpeningField field = OpeningField.Build();
        Host.Trigger(field.ball, field.destroyZone);
        Host.Run(1.1f);
        GameObject item = PlusItem();
        // Taking the item after one fall brings the count from 1 back to 0. It shows icon 0 and
        // ZankiImage2 again and destroys the item.
        Host.Trigger(field.ball, item);
        Host.Frame();
        Assert.Equal(0, PlayerBallHealth.getDestroyCount());
        Assert.True(Host.IsActive(field.playerIcons[0]) && Shown("ZankiImage2"));
        Assert.True(Host.IsDestroyed(item));

        // A second item taken at count 0 leaves the count at 0.
        Host.Trigger(field.ball, PlusItem());
        Assert.Equal(0, PlayerBallHealth.getDestroyCount());
    }

    [Fact]
    public void AnUntouchedPlusItemFadesAndGoesAfterItsTime()
    {
        OpeningField.Build();
        GameObject item = PlusItem();
        // Counting the 0.25 s from PlusItem, the item is still there at 9.75 s and gone by 10.45
        // s.
        Host.Run(9.5f);
        Assert.False(Host.IsDestroyed(item));
        Host.Run(0.7f);
        Assert.True(Host.IsDestroyed(item));
    }

    /// <summary>
    /// Each zone tag gives its own respawn point and delay: Destroy uses (8.64, 5) after 1.1 s, and
    /// the other two zones wait 2.1 s.
    /// </summary>
    [Theory]
    [InlineData("Destroy", 8.64f, 5f, 1.1f)]
    [InlineData("Destroy_b", 9.5f, 13.5f, 2.1f)]
    [InlineData("Destroy_c", -8.16f, 10.2f, 2.1f)]
    public void EachFallZoneRespawnsTheBallAtItsPoint(string zone, float x, float y, float wait)
    {
        OpeningField field = OpeningField.Build();
        field.destroyZone.tag = zone;
        // The ball starts at y -12, so the respawn point is a real move.
        field.ball.transform.position = new Vector3(0, -12, 0);
        Host.Trigger(field.ball, field.destroyZone);
        // No spawn effect appears 0.2 s before the delay ends. At the delay the ball is at its
        // point, active with PlayerGraph, and one spawn effect exists.
        Host.Run(wait - 0.2f);
        Assert.Empty(Host.Objects("SpawnEff(Clone)"));
        Host.Run(0.2f);
        Assert.Equal(new Vector3(x, y, 0), field.ball.transform.position);
        Assert.True(Host.IsActive(field.ball) && Host.IsActive(GameObject.Find("PlayerGraph")));
        Assert.Single(Host.Objects("SpawnEff(Clone)"));
    }
}
