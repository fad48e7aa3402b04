/*
 * Exercises the title scene (index 0): how the stored music and sound settings are normalised, the
 * mission, help and settings buttons, the Escape quit dialog and the click sound, each starting
 * from the fresh state Play sets up.
 */
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
    [Fact]
    public void T1_StartNormalisesTheSettingsAndMusicSetsTheVolume()
    {
        // "False" is kept while an unknown value such as "yes" becomes "True"; the listener volume
        // then follows MusicOn, 0 while it is off and 1 once it is set back and a frame runs.
        PlayerPrefs.SetString("MusicOn", "False");
        PlayerPrefs.SetString("SoundOn", "yes");
        Scene(0);
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal(0, AudioListener.volume);
        PlayerPrefs.SetString("MusicOn", "True");
        Host.Wait(0);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void T2_MissionStartsTheIndicatorAndLoadsSceneTwo()
    {
        Scene(0);
        Press("mission");
        Assert.Contains("activity indicator", Host.log);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void T3_HelpShowsUntilTheNextTap()
    {
        Scene(0);
        Press("help");
        Host.Wait(0);
        Assert.True(Drawn("texture texHelp"));
        // Any tap closes help, even one in the corner at (5, 5).
        Host.Tap(5, 5);
        Host.Wait(0);
        Assert.False(Drawn("texture texHelp"));
    }

    [Fact]
    public void T4_SettingsToggleMusicAndSoundAndClose()
    {
        Scene(0);
        Press("settings");
        Host.Wait(0);
        Assert.True(Drawn("texture Dialogue"));
        // Dialog buttons are drawn with a dialog prefix; the On buttons switch a setting off and
        // store "False", and the Off button stores "True" again.
        Press("dialog Music_On_Btn");
        Press("dialog Sound_On_Btn");
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Press("dialog Music_Off_Btn");
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Press("dialog cancel");
        Host.Wait(0);
        Assert.False(Drawn("texture Dialogue"));
        Assert.True(Drawn("button mission"));
    }

    [Fact]
    public void T5_EscapeTogglesTheQuitDialog()
    {
        Scene(0);
        Key(KeyCode.Escape);
        Host.Wait(0);
        Assert.True(Drawn("texture texQuit"));
        Key(KeyCode.Escape);
        Host.Wait(0);
        Assert.False(Drawn("texture texQuit"));
        Key(KeyCode.Escape);
        Host.Wait(0);
        // The quit dialog's buttons are named button, so the search is for lines starting "button
        // button"; the second one cancels and the first one quits.
        Press("button", 1);
        Host.Wait(0);
        Assert.False(Drawn("texture texQuit"));
        Key(KeyCode.Escape);
        Host.Wait(0);
        Press("button", 0);
        Assert.True(Host.quit);
    }

    [Fact]
    public void T6_ClicksSoundOnlyWhileSoundIsOn()
    {
        Scene(0);
        Press("help");
        Assert.Contains("sound buttonClick", Host.log);
        PlayerPrefs.SetString("SoundOn", "False");
        // This tap closes the help screen opened above, and clearing the log stops the first click
        // from counting against the second press.
        Host.Tap(5, 5);
        Host.Wait(0);
        Host.log.Clear();
        Press("help");
        Assert.DoesNotContain("sound buttonClick", Host.log);
    }
}
