/*
 * Plays a stage holding one enemy tank and checks the win, game-over and pause panels. It covers
 * the reward and unlocks saved on a win, the scenes the panel buttons load, and Time.timeScale
 * across pause and speed changes. Build is the builder handed to Play, so it runs again on every
 * load of the stage or of Level2. Kill ends the stage by running 1.1 s, attacking the only
 * EnemyController with 10 and running one frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PanelTests : GameTest
{
    /// <summary>
    /// Build reads this at load time, so a test must change it before Play; "" builds a stage with
    /// no next level.
    /// </summary>
    string next = "2";

    // A stage of one tank that stands still, with the HUD and the end-of-stage panel.
    void Build()
    {
        Scenes.Stage("1", next, "1t");
        Scenes.Hud();
        Scenes.WinPanel();
        Scenes.Spawner(0, 0, Scenes.Make("P")).enemyTankPrefab = Scenes.Enemy("E", 10, 0);
    }

    static void Kill()
    {
        Run(1.1f);
        Find<EnemyController>().Attack(10);
        Host.Frame();
    }

    /// <summary>
    /// Gives a panel button 0.2 s of frames before the active scene is read.
    /// </summary>
    static void Go(string button)
    {
        Click(button);
        Run(0.2f);
    }

    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void AWonStagePaysItsSavedRewardUnlocksTheNextLevelAndItsButtonsLoadScenes()
    {
        PlayerStats.DifficultyStr = "_HARD";
        // The win pays the 50 from REWARD_HARD1: coins go 7 + 50 = 57, the label shows "+50", and
        // the saved reward falls by 5 to 45.
        PlayerPrefs.SetInt("REWARD_HARD1", 50);
        PlayerPrefs.SetInt("GOLD_COIN", 7);
        Play("Stage", Build);
        Kill();

        Assert.True(Shown("PnlWin"));
        Assert.False(Shown("PnlGameOver"));
        Assert.Equal("+50", Find<Text>("TxtGoldCoin").text);
        Assert.Equal(57, PlayerPrefs.GetInt("GOLD_COIN"));
        Assert.Equal(45, PlayerPrefs.GetInt("REWARD_HARD1"));
        // This is read with a default of 1, so only a 0 written by the win passes.
        Assert.Equal(0, PlayerPrefs.GetInt("LEVEL_LOCK_HARD2", 1));
        Assert.Equal(1, PlayerPrefs.GetInt("WIN_HARD1"));
        Assert.False(Find<Button>("Pause").interactable);
        Assert.False(Find<StageController>().IsMouseAction());

        Click("Quit");
        Assert.True(Host.QuitRequested);
        Host.AddScene("Level2", Build);
        Go("NextLevel");
        Assert.Equal("Level2", Scene());
        Go("MainMenu");
        Assert.Equal("MainMenu", Scene());
    }

    [Fact]
    public void AfterGameOverAWinPaysNothingAndReplayStartsTheStageAgain()
    {
        Play("Stage", Build);
        // Game over comes first, so the later kill is expected to pay and unlock nothing.
        Find<StageController>().GameOver();
        Kill();

        Assert.True(Shown("PnlGameOver"));
        Assert.False(Shown("PnlWin"));
        Assert.Equal(0, PlayerPrefs.GetInt("GOLD_COIN"));
        Assert.False(PlayerPrefs.HasKey("LEVEL_LOCK2") || PlayerPrefs.HasKey("WIN1"));

        Go("Replay");
        Assert.Equal("Stage", Scene());
        Assert.False(Shown("PnlGameOver"));
        // The reward saved from the stage's data at the first start is paid on a win after a replay.
        Kill();
        // 100 coins and a saved REWARD1 of 95 show a first reward of 100 that then falls by 5.
        Assert.Equal(100, PlayerPrefs.GetInt("GOLD_COIN"));
        Assert.Equal(95, PlayerPrefs.GetInt("REWARD1"));
    }

    [Fact]
    public void TheRewardStopsFallingAt5AndTheLastLevelHasNoNextLevel()
    {
        next = "";
        // The first win pays 10 and saves 5. The second win, after reloading with the same
        // builder, pays 5 and leaves the reward at 5, so the coins are 10 + 5 = 15.
        PlayerPrefs.SetInt("REWARD1", 10);
        Play("Stage", Build);
        Kill();
        Play("Stage");
        Kill();

        Assert.Equal(5, PlayerPrefs.GetInt("REWARD1"));
        Assert.Equal(15, PlayerPrefs.GetInt("GOLD_COIN"));
        // With next set to "", NextLevel keeps the stage and its win panel.
        Go("NextLevel");
        Assert.Equal("Stage", Scene());
        Assert.True(Shown("PnlWin"));
    }

    [Fact]
    public void PauseFreezesTheStageAndResumeReturnsToTheSpeedChosen()
    {
        Play("Stage", Build);
        // Each ChangeSpeed click moves the scale on to 3, then 1, then 2, with the labels paired
        // here.
        foreach (var (speed, label) in new[] { (3, "سریع"), (1, "کند"), (2, "عادی") })
        {
            Click("ChangeSpeed");
            Assert.Equal(label, Find<Text>("Speed").text);
            Assert.Equal(speed == 3, Shown("Fast"));
            Click("Pause");
            Assert.Equal(0, Time.timeScale);
            Assert.True(Shown("PnlPause"));
            Assert.False(Find<Button>("ChangeSpeed").interactable);
            Assert.False(Find<StageController>().IsMouseAction());
            // ChangeSpeed is not interactable while paused, so this click runs no listener and the
            // scale stays 0. Resume then brings back the speed chosen before the pause.
            Click("ChangeSpeed");
            Assert.Equal(0, Time.timeScale);
            Click("Resume");
            Assert.Equal(speed, Time.timeScale);
            Assert.False(Shown("PnlPause"));
            Assert.True(Find<Button>("Pause").interactable && Find<StageController>().IsMouseAction());
        }

        Click("ChangeSpeed");
        Click("Pause");
        // Replay is expected to start at scale 2, even though 3 was chosen before the pause.
        Go("ReplayFromPause");
        Assert.Equal(2, Time.timeScale);
        Assert.False(Shown("PnlPause"));
        Click("Pause");
        Go("MainMenuFromPause");
        Assert.Equal("MainMenu", Scene());
        // Checks the map after leaving a paused stage: Level1's touch animation must show within
        // 0.6 s.
        Go("Normal");
        Run(0.6f);
        Assert.True(Find<BaseLevelController>("Level1").touchAnim.activeSelf);
    }
}
