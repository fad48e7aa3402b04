/*
 * Drives the main-menu scene (index 1) by taps, Escape and stored preferences, then checks what
 * the GUI draws, which scene loads and which statics change. Play clears the unlock keys and
 * level_menu before each test, so each test sets them before the pass or load that reads them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    static Menu Menu { get { return (Menu)Object("Menu").GetComponent(typeof(Menu)); } }

    [Fact]
    public void M1_StartSwitchesCamerasNormalisesSettingsAndDrawsTheMenu()
    {
        // The unrecognised "off" and the unset SoundOn key are both expected to become "True" at
        // start.
        PlayerPrefs.SetString("MusicOn", "off");
        Scene(1);
        Assert.True(Object("Camera1").activeSelf);
        Assert.False(Object("Camera2").activeSelf);
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        foreach (var drawn in new[] { "texture bgImage", "texture logo", "button play", "button moreApps", "button soundOn" })
            Assert.True(Drawn(drawn), drawn);
        Assert.True(Menu.audio.enabled);
        // Audio follows MusicOn on later frames too, so one frame after the change is enough to
        // mute it.
        PlayerPrefs.SetString("MusicOn", "False");
        Host.Wait(0);
        Assert.False(Menu.audio.enabled);
    }

    [Fact]
    public void M2_PlayMoreAppsAndTheSoundButton()
    {
        Scene(1);
        Press("moreApps");
        Assert.Contains(Host.log, l => l.StartsWith("OpenURL https://play.google.com/store/apps/developer"));
        // The button's name flips between soundOn and soundOff with the setting, so a new GUI pass
        // is needed before soundOff can be found.
        Press("soundOn");
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Host.Wait(0);
        Press("soundOff");
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Press("play");
        Host.Wait(0);
        Assert.True(Drawn("button level1"));
    }

    [Fact]
    public void M3_LevelOneBriefingClosesToTheGridAndStartsSceneTwo()
    {
        Scene(1);
        Press("play");
        Press("level1");
        Host.Wait(0);
        // Choosing a level first shows its briefing; only start loads, into scene level plus one.
        Assert.True(Object("text1").activeSelf);
        Assert.True(Drawn("texture missionTexture"));
        Press("close");
        Host.Wait(0);
        Assert.False(Drawn("texture missionTexture"));
        Assert.True(Drawn("button level1"));
        Press("level1");
        Press("start");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, global::Menu.selectedLevel);
    }

    [Fact]
    public void M4_LevelsTwoAndThreeOpenWithTheirUnlockKeys()
    {
        Scene(1);
        Press("play");
        Host.Wait(0);
        // With no unlock keys stored, 11 grid buttons are drawn as locked, and pressing two of
        // them changes neither the selected level nor the scene.
        Assert.Equal(11, Host.gui.Count(l => l.StartsWith("button locked")));
        Press("locked");
        Press("locked", 1);
        Host.Wait(0);
        Assert.Equal(0, global::Menu.selectedLevel);
        Assert.False(Drawn("texture missionTexture2"));
        Assert.Equal(1, Application.loadedLevel);

        // Level 2 unlocks once Active_Levell holds 1; the wait redraws the grid so that a level2
        // button exists.
        PlayerPrefs.SetInt("Active_Levell", 1);
        Host.Wait(0);
        Press("level2");
        Host.Wait(0);
        Assert.True(Drawn("texture missionTexture2"));
        Press("start");
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(2, global::Menu.selectedLevel);

        // level_menu reopens the grid on reload, and level 3 is expected to load scene 4 straight
        // from the press, with no start step.
        PlayerPrefs.SetInt("Active_Level2", 2);
        PlayerFire.level_menu = true;
        Scene(1);
        Press("level3");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Equal(3, global::Menu.selectedLevel);
    }

    [Fact]
    public void M5_EscapeOpensTheQuitDialogAndClosesTheGridAndBriefings()
    {
        Scene(1);
        // Escape acts on the topmost layer: on the bare menu it opens the quit dialog, while the
        // grid or a briefing is closed instead.
        Key(KeyCode.Escape);
        Host.Wait(0);
        Assert.True(Drawn("texture texQuit"));
        Press("cancel");
        Host.Wait(0);
        Assert.False(Drawn("texture texQuit"));

        Press("play");
        Key(KeyCode.Escape);
        Host.Wait(0);
        Assert.False(Drawn("button level1"));
        Assert.False(Drawn("texture texQuit"));

        Press("play");
        Press("level1");
        Key(KeyCode.Escape);
        Host.Wait(0);
        Assert.False(Drawn("texture missionTexture"));

        // The help screen is opened by setting its flag directly, and close clears it within the
        // same press.
        Menu.showHelp = true;
        Host.Wait(0);
        Assert.True(Drawn("texture screenShot"));
        Press("close");
        Assert.False(Menu.showHelp);

        Key(KeyCode.Escape);
        Host.Wait(0);
        Press("quit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void M6_ComingBackFromALevelOpensTheGrid()
    {
        PlayerFire.level_menu = true;
        Scene(1);
        Assert.True(Drawn("button level1"));
        Assert.False(Drawn("button play"));
    }
}
