/*
 * Drives the main menu and the map through Play, Click and Host.Press. Each test checks the scene
 * that ends up active, along with PlayerStats, PlayerPrefs, AudioListener.pause and which objects
 * are shown. Go folds the scene name, DifficultyStr and Difficulty into one string, so "Map_HARD1"
 * means scene Map, "_HARD" and 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Each call reloads MainMenu first. The extra Host.Frame after the click lets the load that
    /// the click asks for happen before the active scene is read.
    /// </summary>
    static string Go(string button)
    {
        Play("MainMenu");
        Click(button);
        Host.Frame();
        return SceneManager.GetActiveScene().name + PlayerStats.DifficultyStr + PlayerStats.Difficulty;
    }

    [Fact]
    public void MenuOpensTheNormalMapAndHardAndSaudiOnlyWhereHardIsActive()
    {
        // MapSaudi is registered with an empty builder so that the Saudi button has a scene to
        // load.
        Host.AddScene("MapSaudi", () => { });
        Assert.Equal("MainMenu0", Go("Hard"));
        Assert.True(Shown("ButtonLock") && Shown("BtnSaudiLock"));
        Assert.Equal("MainMenu0", Go("Saudi"));
        // Setting HARD_ACTICE to 1 is what lets both Hard and Saudi leave the menu.
        PlayerPrefs.SetInt("HARD_ACTICE", 1);
        Assert.Equal("Map_HARD1", Go("Hard"));
        Assert.Equal("MapSaudi_SAUDI0", Go("Saudi"));
        // Normal ends with "" and 0 even though the Saudi click just before set "_SAUDI".
        Assert.Equal("Map0", Go("Normal"));
        Assert.False(Shown("ButtonLock") || Shown("BtnSaudiLock"));
    }

    [Fact]
    public void SoundToggleIsSavedAndAppliedAtTheNextStart()
    {
        Play("MainMenu");
        Assert.True(Shown("On") && !Shown("Off") && !AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundStatus"));
        Click("SoundOnOff");
        Assert.True(!Shown("On") && Shown("Off") && AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundStatus"));
        // This restart skips PlayerPrefs.DeleteAll, unlike the constructor, so the new menu must
        // read the saved SoundStatus 0 and come up muted.
        Host.Reset();
        Scenes.Register();
        Play("MainMenu");
        Assert.True(Shown("Off") && AudioListener.pause);
        Click("SoundOnOff");
        Assert.True(Shown("On") && !AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundStatus"));
    }

    [Fact]
    public void MapNodeShowsTheSavedStateOfItsDifficultyAndLoadsOnlyWhenUnlocked()
    {
        PlayerPrefs.SetInt("WIN3", 1);
        PlayerPrefs.SetInt("LEVEL_LOCK3", 0);
        PlayerPrefs.SetInt("WIN_HARD2", 1);
        PlayerPrefs.SetInt("LEVEL_LOCK_HARD2", 0);
        // The nodes are expected to read only keys with this suffix, so the normal-difficulty WIN3
        // and LEVEL_LOCK3 still leave Level3 locked.
        PlayerStats.DifficultyStr = "_HARD";
        Host.AddScene("Level2", () => { });
        Play("Map");
        Run(0.6f);
        BaseLevelController[] n = { Find<BaseLevelController>("Level1"), Find<BaseLevelController>("Level2"), Find<BaseLevelController>("Level3") };
        Assert.Equal(new[] { false, false, true }, new[] { n[0].lockImg.activeSelf, n[1].lockImg.activeSelf, n[2].lockImg.activeSelf });
        Assert.Equal(new[] { false, true, false }, new[] { n[0].animator.GetBool("win"), n[1].GetComponent<SpriteRenderer>().flipX, n[2].animator.GetBool("win") });
        Assert.Equal(new[] { true, false, false }, new[] { n[0].touchAnim.activeSelf, n[1].touchAnim.activeSelf, n[2].touchAnim.activeSelf });
        // The press at x 6 must load nothing, and the press at x 4 loads Level2, which is
        // registered above with an empty builder.
        Host.Press(new Vector3(6, 0, 0));
        Host.Frame();
        Assert.Equal("Map", SceneManager.GetActiveScene().name);
        Host.Press(new Vector3(4, 0, 0));
        Host.Frame();
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }
}
