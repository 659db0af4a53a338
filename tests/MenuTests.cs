/*
 * Drives the menu scene through host commands and checks its prefs at start-up, the music cues,
 * the settings, help, level-select and quit panels, and the store link. Buttons are hit by click
 * positions, and results are read from the drawn GUI elements, the prefs, timeScale and the
 * captured output.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartUpRewritesTheSettings()
    {
        // At start-up, any MusicOn value other than "False" is rewritten to "True", "False" is
        // kept for SoundOn, and showoption is set so the next level asks for a steering choice.
        Game.Start(0, "MusicOn", "off", "SoundOn", "False");
        Game.Do("wait 0.02");
        Assert.Equal("True", Game.Pref("MusicOn"));
        Assert.Equal("False", Game.Pref("SoundOn"));
        Assert.Equal("true", Game.Pref("showoption"));
    }

    [Fact]
    public void MusicCuesAt69And50And30Seconds()
    {
        // music1 plays at once; music2 starts after about 20.6 seconds and again by 40.6, while
        // music1 never repeats.
        Game.Start(0);
        Game.Do("wait 0.1");
        Assert.Contains("sound music1", Game.Output);
        Game.Do("wait 20.5");
        Assert.Single(Regex.Matches(Game.Output, "sound music2"));
        Game.Do("wait 20");
        Assert.Equal(2, Regex.Matches(Game.Output, "sound music2").Count);
        Assert.Single(Regex.Matches(Game.Output, "sound music1"));
    }

    [Fact]
    public void NoCueWithMusicOff()
    {
        Game.Start(0, "MusicOn", "False");
        Game.Do("wait 21");
        Assert.DoesNotContain("sound music", Game.Output);
    }

    [Fact]
    public void SettingsPanelTogglesMusicAndSound()
    {
        // The settings panel pauses the game and hides the main buttons. x 0.5 turns music off and
        // mutes, x 0.75 turns sound off and x 0.25 closes the panel; exactly one buttonClick is
        // written across those three clicks.
        Game.Start(0);
        Game.Do("click 0.38 0.9", "wait 0.02");
        Assert.True(Game.Drawn("SettingBG"));
        Assert.False(Game.Drawn("customStyles[1]"));
        Assert.Equal(0, Time.timeScale);

        Game.Do("click 0.5 0.49", "wait 0.02");
        Assert.Equal("False", Game.Pref("MusicOn"));
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Game.Drawn("customStyles[7]"));

        Game.Do("click 0.75 0.49", "click 0.25 0.49", "wait 0.02");
        Assert.Equal("False", Game.Pref("SoundOn"));
        Assert.Single(Regex.Matches(Game.Output, "sound buttonClick"));
        Assert.True(Game.Drawn("title1"));
        Assert.True(Game.Drawn("customStyles[1]"));
        Assert.False(Game.Drawn("SettingBG"));
    }

    [Fact]
    public void HelpClosesOnAnyKeyAndTheButtonsReturn()
    {
        // Any key closes help, but the main buttons only return a frame later.
        Game.Start(0);
        Game.Do("click 0.6 0.9", "wait 0.02");
        Assert.True(Game.Drawn("hlp"));
        Assert.False(Game.Drawn("customStyles[1]"));

        Game.Do("key H");
        Assert.False(Game.Drawn("customStyles[1]"));
        Game.Do("wait 0.02");
        Assert.False(Game.Drawn("hlp"));
        Assert.True(Game.Drawn("customStyles[1]"));
    }

    [Fact]
    public void LevelOneAlwaysLoads()
    {
        Game.Start(0);
        Game.Do("click 0.12 0.9", "wait 0.02");
        Assert.True(Game.Drawn("level_bg"));
        Game.Do("click 0.23 0.32");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("activity indicator", Game.Output);
    }

    [Fact]
    public void LockedLevelsDoNothingAndUnlockedOnesLoad()
    {
        // With only level 3 unlocked, eight levels draw as locked. A click at x 0.36 loads
        // nothing, and one at x 0.49 loads level 3.
        Game.Start(0, "level3_unlock_bool", "true");
        Game.Do("click 0.12 0.9", "wait 0.02");
        Assert.Equal(8, GUI.drawn.FindAll(d => d.name == "customStyles[31]").Count);
        Assert.True(Game.Drawn("customStyles[23]"));

        Game.Do("click 0.36 0.32", "wait 0.02");
        Assert.Equal(0, Application.loadedLevel);
        Game.Do("click 0.1 0.9", "wait 0.02");
        Assert.True(Game.Drawn("title1"));
        Assert.False(Game.Drawn("level_bg"));

        Game.Do("click 0.12 0.9", "click 0.49 0.32");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void QuitDialog()
    {
        // In the quit dialog, x 0.58 closes it and resumes the game, and x 0.35 requests the quit.
        Game.Start(0);
        Game.Do("key Escape");
        Assert.True(Game.Drawn("texQuit"));
        Assert.Equal(0, Time.timeScale);

        Game.Do("click 0.58 0.5", "wait 0.02");
        Assert.False(Game.Drawn("texQuit"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Engine.quitRequested);

        Game.Do("key Escape", "click 0.35 0.5");
        Assert.True(Engine.quitRequested);

        // Over level select the dialog hides the levels, so its Yes is not taken by level 7.
        Game.Start(0);
        Game.Do("click 0.12 0.9", "key Escape");
        Assert.False(Game.Drawn("level_bg"));
        Game.Do("click 0.35 0.5");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void MoreGamesOpensTheStorePage()
    {
        Game.Start(0);
        // Clicking here writes an open line for the developer's store page.
        Game.Do("click 0.82 0.9");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample%20Developer", Game.Output);
    }
}
