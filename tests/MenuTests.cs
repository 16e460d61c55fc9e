/*
 * Drives the pause, restart, game-over, retry, title and trial-countdown scripts through a
 * scripted scene, then checks the time scale, which objects are active, sound play counts and
 * loaded scenes. BuildPause wires the pause objects to each other and runs one frame so their
 * scripts start. Each test then presses buttons by input name and advances time with Host.Frame or
 * Host.Run. Static game state such as PlayerBallHealth.destroyCount and Time.timeScale is seeded
 * or read directly, and SceneTest fails any test that leaves entries in Host.Errors.
 */
using System;
using System.Linq;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 7, 8 and 24: pause, retry and title, trial countdown.
public class MenuTests : SceneTest
{
    /// <summary>
    /// Holds what the pause tests reach after building: the three buttons, the two flippers that
    /// pausing hides, and the black panel image.
    /// </summary>
    private class Pause
    {
        public GameObject stop, restart, gameOver, left, right;
        public Image panel;
    }

    /// <summary>
    /// Each button gets a Button and an AudioSource, so a press can play a sound and the tests can
    /// count playCount. The input hookup is added before the object may be deactivated.
    /// </summary>
    private static GameObject Button(string name, bool active = true)
    {
        GameObject button = Host.Create(name);
        Host.Add<Button>(button);
        Host.Add<AudioSource>(button);
        OpeningField.Input(button);
        button.SetActive(active);
        return button;
    }

    private static Pause BuildPause()
    {
        Pause p = new Pause();
        p.panel = Host.Add<Image>(Host.Create("StopBlackPanel"));
        p.panel.enabled = false;
        Host.Add<AudioSource>(Host.Create("ReStartSE"));
        GameObject overPanel = Host.Create("GameOver_FadeOutPanel");
        // Host.Set fills the FadeOutManager's Background field by name with the panel's own Image,
        // which the game-over test expects to be enabled after the press.
        Host.Set(Host.Add<FadeOutManager>(overPanel), "Background", Host.Add<Image>(overPanel));
        p.left = Host.Create("Flipper_L", "Flipper_L");
        p.right = Host.Create("Flipper_R", "Flipper_R");
        p.restart = Button("GameReStartButton_Script", false);
        p.gameOver = Button("GameOverButton", false);
        // The restart and game-over buttons point at each other and start inactive; the stop
        // manager holds both, and a stop press must show them.
        Host.Add<GameReStartButton>(p.restart).gameOverButton = p.gameOver;
        Host.Add<GameOverButton>(p.gameOver).gameReScript = p.restart;
        p.stop = Button("StopButton");
        StopButtonManager manager = Host.Add<StopButtonManager>(p.stop);
        manager.gameOverButton = p.gameOver;
        manager.gameReStartButton = p.restart;
        // One frame lets the added scripts start before any press.
        Host.Frame();
        return p;
    }

    [Fact]
    public void StopFreezesTheGameOnceAndRestartUndoesIt()
    {
        OpeningField.Build();
        Pause p = BuildPause();
        Host.Press(p.stop, "Stop");
        // A second stop through the keyboard input must not pause again: the stop sound is
        // expected to play once.
        Host.Press(p.stop, "KB_Stop");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(p.panel.enabled && Host.IsActive(p.restart) && Host.IsActive(p.gameOver));
        Assert.False(Host.IsActive(p.left) || Host.IsActive(p.right) || p.stop.GetComponent<Button>().enabled);
        Assert.Equal(1, p.stop.GetComponent<AudioSource>().playCount);

        // A frame passes between pausing and pressing restart.
        Host.Frame();
        Host.Press(p.restart, "Action");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(p.panel.enabled || Host.IsActive(p.restart) || Host.IsActive(p.gameOver));
        Assert.True(Host.IsActive(p.left) && Host.IsActive(p.right) && p.stop.GetComponent<Button>().enabled);
        Assert.Equal(1, GameObject.Find("ReStartSE").GetComponent<AudioSource>().playCount);

        // Stop must work again after a restart, freezing time back to 0.
        Host.Press(p.stop, "Stop");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void GameOverFromThePauseFadesAndLoadsTheGameOverSceneInRealTime()
    {
        OpeningField field = OpeningField.Build();
        Pause p = BuildPause();
        // destroyCount is seeded at 2 so the reset to 0 after game over shows.
        PlayerBallHealth.destroyCount = 2;
        Host.Press(p.stop, "Stop");
        Host.Frame();
        Host.Press(p.gameOver, "KB_GameEnd");
        // Two presses by two inputs still give only one sound play.
        Host.Press(p.gameOver, "Special1");
        Assert.False(Host.IsActive(p.restart));
        Assert.True(GameObject.Find("GameOver_FadeOutPanel").GetComponent<Image>().enabled);
        // With the time scale at 0 from the pause, the fade still has to advance: no scene yet
        // after 0.45 s, and GameOverScene as the only load by 0.55 s.
        Host.Run(0.45f);
        Assert.Equal("", Host.ActiveScene);
        Host.Run(0.1f);
        Assert.Equal("GameOverScene", Host.ActiveScene);
        Assert.Single(Host.LoadedScenes);
        Assert.Equal(0, PlayerBallHealth.getDestroyCount());
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, GameObject.Find("FadeOutPanel_Black").GetComponent<Image>().canvasRenderer.GetAlpha());
        Assert.Equal(1, p.gameOver.GetComponent<AudioSource>().playCount);
    }

    [Theory]
    [InlineData(typeof(GameRetry), "Action", "KB_GameStart", "OutField_a_Scene")]
    [InlineData(typeof(TitleMove), "Special1", "KB_Back", "TitleScene2")]
    [InlineData(typeof(Collection1_Move1_Retry), "Special2", "KB_Collection", "Collection1_Scene")]
    public void RetryAndTitleFadeThenLoadTheirSceneWithEverythingReset(Type script, string action, string key, string scene)
    {
        OpeningField field = OpeningField.Build();
        GameObject button = Button("Button");
        // Host.Add is generic, so reflection builds it for the Type given by each InlineData row.
        typeof(Host).GetMethod("Add").MakeGenericMethod(script).Invoke(null, new object[] { button });
        Host.Frame();
        // A score of 5000 and 6000 experience raise the bonus to ×1.2, so the later return of
        // every scoreBonus to 1 is a real reset.
        field.scoreLabel.GetComponent<ScoreManager>().AddScore(5000);
        field.levelLabel.GetComponent<LevelManager>().ExpScore(6000);
        Assert.Equal("×1.2", field.bonusLabel.text);

        Host.Press(button, action);
        Host.Press(button, key);
        Assert.Equal(1, button.GetComponent<AudioSource>().playCount);
        Host.Run(0.45f);
        Assert.Equal("", Host.ActiveScene);
        Host.Run(0.1f);
        Assert.Equal(new[] { scene }, Host.LoadedScenes);
        Assert.Equal(0f, ScoreManager.getScore());
        Assert.Equal(1, LevelManager.getLevel());
        foreach (string tag in new[] { "Enemy", "Item", "DropItem", "BossEnemy", "EncountEnemy" })
        {
            // Single fails if a tagged object carries more than one MonoBehaviour, so the read
            // reaches exactly one health script.
            Component health = GameObject.FindGameObjectWithTag(tag).GetComponents<MonoBehaviour>().Single();
            Assert.Equal(1f, Host.Get<float>(health, "scoreBonus"));
        }
    }

    [Fact]
    public void TheTrialCountsDownWholeSecondsThenEndsTheGame()
    {
        OpeningField field = OpeningField.Build();
        // destroyCount starts at 1 so that its reset to 0 at the end is visible.
        PlayerBallHealth.destroyCount = 1;
        GameObject clock = Host.Create("TrialCount");
        TextMeshProUGUI label = Host.Add<TextMeshProUGUI>(clock);
        AudioSource whistle = Host.Add<AudioSource>(clock);
        Host.Add<TrialCountDown>(clock).totalTime = 3f;
        Host.Frame();
        Assert.Equal("3", label.text);
        Host.Run(1.4f);
        // The label still reads 3 after 1.4 s and reads 2 by 1.9 s, so it changes in whole steps
        // rather than with each frame.
        Assert.Equal("3", label.text);
        Host.Run(0.5f);
        Assert.Equal("2", label.text);
        Host.Run(2.7f);
        // By 4.6 s the label reads 0, the whistle has played once, time is slowed to 0.01 and
        // stopCanvas1 is hidden.
        Assert.Equal("0", label.text);
        Assert.Equal(1, whistle.playCount);
        Assert.Equal(0.01f, Time.timeScale);
        Assert.False(Host.IsActive(field.stopCanvas1));
        // Even at the slowed time scale, GameOverScene loads within 4 more seconds, the destroy
        // count is reset, normal time returns and stopCanvas1 is shown again.
        Host.Run(4f);
        Assert.Equal("GameOverScene", Host.ActiveScene);
        Assert.Equal(0, PlayerBallHealth.getDestroyCount());
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Host.IsActive(field.stopCanvas1));
    }
}
