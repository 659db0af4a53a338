/*
 * Drives a race level through the host's text commands and checks what the level scripts make of
 * them: start-up resets, steering choice, the countdown and time-out, pedals and gears,
 * checkpoints and bonuses, the crash, pause and finish screens, hotkeys and music. Each test
 * begins with Game.Start, which clears statics, prefs, time and input before loading the scene, so
 * no state carries over from an earlier test. Names with spaces are quoted in commands, and screen
 * buttons are reached by click positions. Helpers read the captured output to count scene loads
 * and read the player car's inputs straight from its components.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// The name holds a space, so it is wrapped in quotes to stay one argument of a host command
    /// such as "enter" or "velocity".
    /// </summary>
    const string Car = "\"Sport Coupe\"";

    /// <summary>
    /// Counts the load lines in the captured output: starting the level is one, so every restart
    /// raises the count to 2, 3 and so on.
    /// </summary>
    static int Loads(int level) => Regex.Matches(Game.Output, "scene " + level + " loaded").Count;

    [Fact]
    public void LevelStartSetsItsTargetAndSelectsTheCar()
    {
        // The stale values set before the first short wait, including the two prefs and the
        // counts, must all read 0 or "false" afterwards, which shows the level's start-up resets
        // them itself.
        Game.Start(1, "clear", "true", "crashed", "true");
        CarMain1.score = 50;
        clear1.checkpointcount = 5;
        clear7.checkpointcount = 3;
        Game.Do("wait 0.02");
        Assert.Equal(2, CarMain1.checkpoints);
        Assert.Equal(10, CarMain1.time);
        Assert.Equal(0, CarMain1.score);
        Assert.Equal(0, clear1.checkpointcount);
        Assert.Equal(0, clear7.checkpointcount);
        Assert.Equal("false", Game.Pref("clear"));
        Assert.Equal("false", Game.Pref("crashed"));
        CarMain1 game = Game.Get<CarMain1>("Main");
        Assert.Equal(25, game.guiSkin.customStyles[1].fontSize);
        Assert.Equal(128, game.guiSkin.customStyles[2].fontSize);
        Assert.Same(Game.Find("Sport Coupe").transform, Game.Get<CameraControl>("Main Camera").Target);
        Assert.True(Game.Get<CarCameras>("Sport Coupe").showFixedCams);
    }

    [Fact]
    public void SteeringOptionsPickTiltOrTouch()
    {
        // With showoption set, the choice screen is up and the game is paused at timeScale 0. A
        // click at x 0.3 picks tilt, which shows acel and keeps the left button hidden; the second
        // run clicks at x 0.7 to pick touch steering instead.
        Game.Start(1, "showoption", "true");
        Game.Do("wait 0.1");
        Assert.True(Game.Drawn("option_tex"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Game.Find("acel").activeSelf);
        Game.Do("click 0.3 0.5", "wait 0.02");
        Assert.Equal("true", Game.Pref("tilt"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Game.Drawn("option_tex"));
        Assert.True(Game.Find("acel").activeSelf);
        Assert.False(Game.Find("left").activeSelf);

        Game.Start(1, "showoption", "true");
        Game.Do("click 0.7 0.5", "wait 0.02");
        Assert.Equal("false", Game.Pref("tilt"));
        Assert.True(Game.Find("left").activeSelf);
    }

    [Fact]
    public void TimeOutFreezesTheGameWithRestartAndMainMenu()
    {
        // Once the clock has run out, the time-out screen freezes the game. Its button at x 0.6
        // restarts (a second scene 1 load) and the one at x 0.35 loads the menu; both must put
        // timeScale back to 1, or the next scene would stay frozen.
        Game.Start(1);
        Game.Do("wait 12.5");
        Assert.True(Game.Drawn("timeout_bg"));
        Assert.Equal(0, Time.timeScale);
        Game.Do("click 0.6 0.54");
        Assert.Equal(2, Loads(1));
        Assert.Equal(1, Time.timeScale);
        // This second 12.5-second wait only reaches a time-out again because the restart reloaded
        // the level and reset its clock.
        Game.Do("wait 12.5", "click 0.35 0.54");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CountdownStartsThreeSecondsInAndFreezesWhilePaused()
    {
        // The clock still reads 10 after 2.9 seconds but is below 10 after 3.1. Escape pauses it,
        // and ten more seconds change nothing and bring no time-out screen.
        Game.Start(1);
        Game.Do("wait 2.9");
        Assert.Equal(10, CarMain1.time);
        Game.Do("wait 0.2");
        Assert.True(CarMain1.time < 10);
        Game.Do("key Escape");
        float paused = CarMain1.time;
        Game.Do("wait 10");
        Assert.Equal(paused, CarMain1.time);
        Assert.False(Game.Drawn("timeout_bg"));
    }

    [Fact]
    public void TouchButtonsDriveTheCar()
    {
        // The touch at x 0.06 steers left (-1) and the one at x 0.94 drives forward (motor 1, gear
        // 1); after untouch, a touch at x 0.81 selects reverse (gear -1) while the motor input
        // stays 1.
        Game.Start(1);
        CarControl car = Game.Get<CarControl>("Sport Coupe");
        Game.Do("touch 0.06 0.1", "touch 0.94 0.1", "wait 0.04");
        Assert.Equal(-1, car.steerInput);
        Assert.Equal(1, car.motorInput);
        Assert.Equal(1, car.gearInput);
        // A later touch that misses every control clears the steering.
        Game.Do("touch 0.5 0.5", "wait 0.04");
        Assert.Equal(0, car.steerInput);
        Assert.Equal(1, car.motorInput);
        Game.Do("untouch", "touch 0.81 0.1", "wait 0.04");
        Assert.Equal(-1, car.gearInput);
        Assert.Equal(1, car.motorInput);
        // Once CarLaps is above 1 the touches are no longer read.
        LapCounter.CarLaps = 2;
        Game.Do("wait 0.04");
        Assert.Equal(0, car.motorInput);
    }

    [Fact]
    public void TiltSteersAndOnlyThePedalsAreTouched()
    {
        // With tilt on, the left touch button stays hidden and an acceleration of 0.2 reads as a
        // steer input of 0.6, while the touch at x 0.94 still drives the pedal.
        Game.Start(1, "tilt", "true");
        CarControl car = Game.Get<CarControl>("Sport Coupe");
        Game.Do("tilt 0.2", "touch 0.06 0.1", "touch 0.94 0.1", "wait 0.04");
        Assert.Equal(0.6f, car.steerInput, 4);
        Assert.Equal(1, car.motorInput);
        Assert.False(Game.Find("left").activeSelf);
    }

    /// <summary>
    /// Calls SendInput directly rather than waiting a frame, so the asserted inputs come from this
    /// one call with exactly these pedal values.
    /// </summary>
    static void Pedals(float forward, float reverse)
    {
        CarMain1 game = Game.Get<CarMain1>("Main");
        game.forwardValue = forward;
        game.reverseValue = reverse;
        game.SendInput(Game.Get<CarControl>("Sport Coupe"));
    }

    /// <summary>
    /// Returns gear, motor and brake input in that order, to match the tuples the tests compare
    /// against.
    /// </summary>
    static (int, float, float) Inputs()
    {
        CarControl car = Game.Get<CarControl>("Sport Coupe");
        return (car.gearInput, car.motorInput, car.brakeInput);
    }

    [Fact]
    public void SendInputPicksTheGearFromSpeedAndPedals()
    {
        // Traced cases: moving at 5 with reverse gives gear 1 and brake 1; standing still with
        // reverse gives gear -1 and motor 1; forward alone gives gear 1 and motor 1; forward with
        // reverse at 0.1 gives gear 1 and nothing else; no pedals give all zeros.
        Game.Start(1);
        Game.Do("wait 0.02", "velocity " + Car + " 0 0 5");
        Pedals(0, 1);
        Assert.Equal((1, 0f, 1f), Inputs());
        Game.Do("velocity " + Car + " 0 0 0");
        Pedals(0, 1);
        Assert.Equal((-1, 1f, 0f), Inputs());
        Pedals(1, 0);
        Assert.Equal((1, 1f, 0f), Inputs());
        Pedals(1, 0.1f);
        Assert.Equal((1, 0f, 0f), Inputs());
        Pedals(0, 0);
        Assert.Equal((0, 0f, 0f), Inputs());
    }

    [Fact]
    public void ReverseRequiresStopWaitsForThePedalsToBeLetGo()
    {
        // With reverseRequiresStop, holding reverse only brakes, even after the car has stopped;
        // reverse engages once both pedals have gone back to 0 and reverse is pressed again.
        Game.Start(1);
        Game.Do("wait 0.02", "velocity " + Car + " 0 0 5");
        Game.Get<CarMain1>("Main").reverseRequiresStop = true;
        Pedals(0, 1);
        Assert.Equal((0, 0f, 1f), Inputs());
        Game.Do("velocity " + Car + " 0 0 0");
        Pedals(0, 1);
        Assert.Equal((0, 0f, 1f), Inputs());
        Pedals(0, 0);
        Pedals(0, 1);
        Assert.Equal((-1, 1f, 0f), Inputs());
    }

    [Fact]
    public void CheckpointAddsTimeAndScoreAndTheLastOneClears()
    {
        // Entry by metal leaves the count at 2. The car's entry adds 10 seconds (10 to 20) and 10
        // points and drops the remaining count to 1, and the last checkpoint sets clear. The game
        // then still runs 0.46 seconds later but is frozen by 0.52.
        Game.Start(1);
        Game.Do("wait 0.02", "enter \"checkpoint 1\" metal");
        Assert.Equal(2, CarMain1.checkpoints);
        Game.Do("enter \"checkpoint 1\" " + Car);
        Assert.Equal(20, CarMain1.time);
        Assert.Equal(10, CarMain1.score);
        Assert.Equal(1, CarMain1.checkpoints);
        Assert.False(Game.Find("checkpoint 1").activeSelf);
        Assert.False(Game.Find("checkpoint 1 object 1").activeSelf);
        Assert.Equal("false", Game.Pref("clear"));
        Game.Do("enter \"checkpoint 2\" " + Car);
        Assert.Equal("true", Game.Pref("clear"));
        Game.Do("wait 0.46");
        Assert.Equal(1, Time.timeScale);
        Game.Do("wait 0.06");
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void LevelClearsOnExactlyItsLastCheckpointAndNotAgain()
    {
        // Level 2 has four checkpoints, and only the fourth sets clear. A checkpoint switched back
        // on after the clear does not set it a second time.
        Game.Start(2);
        Game.Do("enter \"checkpoint 1\" " + Car, "enter \"checkpoint 2\" " + Car, "enter \"checkpoint 3\" " + Car);
        Assert.Equal("false", Game.Pref("clear"));
        Game.Do("enter \"checkpoint 4\" " + Car);
        Assert.Equal("true", Game.Pref("clear"));
        PlayerPrefs.SetString("clear", "false");
        Game.Find("checkpoint 1").SetActive(true);
        Game.Do("enter \"checkpoint 1\" " + Car);
        Assert.Equal("false", Game.Pref("clear"));
    }

    static void ClearLevelOne()
    {
        // The 0.6-second wait lets the freeze after the last checkpoint happen, so the win screen
        // is showing when the caller clicks.
        Game.Do("enter \"checkpoint 1\" " + Car, "enter \"checkpoint 2\" " + Car, "wait 0.6");
    }

    [Fact]
    public void LevelClearUnlocksTheNextLevelAndNextPlaysIt()
    {
        // On the win screen, x 0.25 loads level 2 (unlocked by the clear), and the clock already
        // running after 3.5 seconds shows the new level is not left frozen.
        Game.Start(1);
        ClearLevelOne();
        Assert.True(Game.Drawn("levelwin_tex"));
        Assert.Equal("true", Game.Pref("level2_unlock_bool"));
        Game.Do("click 0.25 0.49");
        Assert.Equal(2, Application.loadedLevel);
        Game.Do("wait 3.5");
        Assert.True(CarMain1.time < 10);
    }

    [Fact]
    public void LevelClearRestartPlaysAgainAndMainMenuLoadsTheMenu()
    {
        // On the win screen, x 0.5 restarts and x 0.75 goes to the menu at timeScale 1.
        Game.Start(1);
        ClearLevelOne();
        Game.Do("click 0.5 0.49", "wait 3.5");
        Assert.Equal(2, Loads(1));
        Assert.True(CarMain1.time < 10);
        ClearLevelOne();
        Game.Do("click 0.75 0.49");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HittingMetalShowsTheCrashScreen()
    {
        // Hitting payload does not count as a crash, but metal does. The button at x 0.6 resumes
        // and resets crashed to false; the one at x 0.35 goes to the menu.
        Game.Start(1);
        Game.Do("hit " + Car + " payload", "wait 0.02");
        Assert.Equal("false", Game.Pref("crashed"));
        Game.Do("hit " + Car + " metal");
        Assert.Equal("true", Game.Pref("crashed"));
        Assert.True(Game.Drawn("crashed_bg"));
        Assert.Equal(0, Time.timeScale);
        Game.Do("click 0.6 0.54", "wait 0.02");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("false", Game.Pref("crashed"));
        Game.Do("hit " + Car + " metal", "click 0.35 0.54");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseResumeRestartAndMainMenu()
    {
        // The button near the top left corner pauses the game. On the pause screen, x 0.25 resumes
        // and brings back the audio of Main Camera and Sport Coupe, x 0.5 restarts and x 0.75 goes
        // to the menu; the short wait lets the reloaded level run before Escape pauses it again.
        Game.Start(1);
        Game.Do("click 0.05 0.09");
        Assert.True(Game.Drawn("pause_bg"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Game.Find("acel").activeSelf);
        Game.Do("click 0.25 0.49");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Game.Find("acel").activeSelf);
        Assert.Contains("sound Main Camera", Game.Output);
        Assert.Contains("sound Sport Coupe", Game.Output);
        Game.Do("key Escape", "click 0.5 0.49");
        Assert.Equal(2, Loads(1));
        Game.Do("wait 0.02", "key Escape", "click 0.75 0.49");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void BonusAddsTimeAndTheCoinComesBack()
    {
        // The bonus adds 10 seconds and the coin adds 10 points. The clock is set to 100 so that
        // no time-out interferes while the coin stays hidden for between 14.9 and 15.1 seconds.
        Game.Start(1);
        Game.Do("enter bonus " + Car);
        Assert.Equal(20, CarMain1.time);
        Assert.False(Game.Find("bonus object 1").activeSelf);
        Game.Do("enter coin " + Car);
        Assert.Equal(10, CarMain1.score);
        Assert.False(Game.Find("coin").activeSelf);
        CarMain1.time = 100;
        Game.Do("wait 14.9");
        Assert.False(Game.Find("coin").activeSelf);
        Game.Do("wait 0.2");
        Assert.True(Game.Find("coin").activeSelf);
    }

    [Fact]
    public void OnlyTheFirstTenBonusesAddTime()
    {
        // With the count already at 9, the next bonus, the tenth, adds time and the eleventh adds
        // none.
        Game.Start(1);
        bonus.bonuscount = 9;
        Game.Do("enter bonus " + Car);
        Assert.Equal(20, CarMain1.time);
        Game.Do("enter bonus " + Car);
        Assert.Equal(20, CarMain1.time);
    }

    [Fact]
    public void CarHotkeys()
    {
        // E launches the payload at a vertical speed of 6; Return keeps only the car's yaw, places
        // it at height 1.6 and stops it; R with shift pushes it upward. PageDown hands the camera
        // to Second Car and leaves the coupe braking, while R alone reloads the level.
        Game.Start(1);
        Game.Do("wait 0.02", "key E");
        Assert.Equal(6, Game.Get<Rigidbody>("payload").velocity.y);
        Transform car = Game.Find("Sport Coupe").transform;
        car.localEulerAngles = new Vector3(10, 20, 30);
        Game.Do("velocity " + Car + " 1 2 3", "key Return");
        Assert.Equal(new Vector3(0, 20, 0), car.localEulerAngles);
        Assert.Equal(new Vector3(0, 1.6f, 0), car.position);
        Assert.Equal(Vector3.zero, car.rigidbody.velocity);
        Game.Do("key R shift");
        Assert.True(car.rigidbody.velocity.y > 0);
        Game.Do("key Alpha1", "key Alpha2", "key Alpha3", "key Alpha4", "key Alpha5", "key I");
        CarSettings settings = Game.Get<CarSettings>("Sport Coupe");
        Assert.True(settings.abs && settings.tc && settings.esp && settings.externalInput);
        Assert.Equal((1, 1), (settings.tractionAxle, settings.stabilizerMode));
        Game.Do("key PageDown");
        Assert.Same(Game.Find("Second Car").transform, Game.Get<CameraControl>("Main Camera").Target);
        Assert.Equal(1, Game.Get<CarControl>("Sport Coupe").brakeInput);
        Assert.Equal(1, Loads(1));
        Game.Do("key R");
        Assert.Equal(2, Loads(1));
    }

    [Fact]
    public void CameraTelemetryAndHelpHotkeys()
    {
        // C, F3, M and V set camera view 2, the map and car camera view 1. B turns telemetry on
        // for the coupe, and shift B turns on its curves without turning telemetry off.
        Game.Start(1);
        CameraControl camera = Game.Get<CameraControl>("Main Camera");
        CarTelemetry telemetry = Game.Get<CarTelemetry>("Main");
        Game.Do("wait 0.02", "key C", "key F3", "key M", "key V");
        Assert.Equal(2, camera.view);
        Assert.True(camera.showMap);
        Assert.Equal(1, Game.Get<CarCameras>("Sport Coupe").view);
        Assert.Same(Game.Get<CarControl>("Sport Coupe"), telemetry.Target);
        Game.Do("key B");
        Assert.True(telemetry.Enabled);
        Game.Do("key B shift");
        Assert.True(telemetry.Curves);
        Assert.True(telemetry.Enabled);
        Game.Do("key H");
        Assert.True(Game.Get<CarMain1>("Main").showHelp);
    }

    [Fact]
    public void SwitchCarWrapsBothWaysAndLeavesALoneCarAlone()
    {
        // With two cars, PageUp and PageDown each move to the other one. With a lone car, PageDown
        // keeps it as the camera target and, unlike a real switch, does not set its brake.
        Game.Start(1);
        CameraControl camera = Game.Get<CameraControl>("Main Camera");
        CarControl coupe = Game.Get<CarControl>("Sport Coupe");
        Game.Do("wait 0.02", "key PageUp");
        Assert.Same(Game.Find("Second Car").transform, camera.Target);
        Game.Do("key PageDown");
        Assert.Same(coupe.transform, camera.Target);
        Game.Get<CarMain1>("Main").Cars = new[] { coupe };
        Game.Do("key PageDown");
        Assert.Same(coupe.transform, camera.Target);
        Assert.Equal(0, coupe.brakeInput);
    }

    [Fact]
    public void MusicOffMutesTheLevel()
    {
        // Only "False" mutes; the pref is read again in later frames, so "no" restores volume 1.
        Game.Start(1, "MusicOn", "False");
        Game.Do("wait 0.02");
        Assert.Equal(0, AudioListener.volume);
        PlayerPrefs.SetString("MusicOn", "no");
        Game.Do("wait 0.02");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void FirstPlaceWinsAndMainMenuLoadsTheMenu()
    {
        // Crossing the line first shows the win screen and leaves the game running; its button at
        // x 0.65 goes to the menu.
        Game.Start(1);
        Game.Do("wait 0.1", "enter finish " + Car);
        Assert.True(Game.Drawn("CarPositionWIN"));
        Assert.Equal(1, Time.timeScale);
        Game.Do("click 0.65 0.55");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void LaterPlaceLosesAndRestartReloads()
    {
        // After AI1 has finished, the player's finish shows the lose screen and freezes the game;
        // the button at x 0.4 restarts at timeScale 1.
        Game.Start(1);
        Game.Do("wait 0.1", "enter finish AI1", "wait 0.02", "enter finish " + Car);
        Assert.True(Game.Drawn("CarPositionLOSE"));
        Assert.Equal(0, Time.timeScale);
        Game.Do("click 0.4 0.55");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, Loads(1));
    }
}
