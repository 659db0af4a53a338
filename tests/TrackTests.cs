/*
 * Runs level 1 and checks the track scripts: the AI cars' speed, throttle, steering and engine
 * pitch, brake sectors, laps and race position, the overtaking detector, and the movers and
 * switches that show or hide objects. The host's rpm, move, enter, stay and exit commands set the
 * physics state or deliver triggers, and each short wait lets the scripts read it in the next
 * frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests
{
    static AICarScript AI(string name) => Game.Get<AICarScript>(name);

    [Fact]
    public void AICarDrivesTowardItsWaypointUpToTopSpeed()
    {
        Game.Start(1);
        AICarScript ai = AI("AI1");
        // Speed is 0.18 per wheel rpm here: 500 gives 90 and 900 gives 162. At 90 the rear wheels
        // get 50 torque and the idle brake light. At 162 the motor torque is 0 and the brake
        // torque is 10.
        Game.Do("rpm AI1 500", "wait 0.04");
        Assert.Equal(90, ai.currentSpeed);
        Assert.True(ai.wheelFL.steerAngle > 0);
        Assert.Equal(50, ai.wheelRL.motorTorque);
        Assert.Equal("idleBreakLight", ai.breakingMesh.material.name);
        Game.Do("rpm AI1 900", "wait 0.04");
        Assert.Equal(162, ai.currentSpeed);
        Assert.Equal(0, ai.wheelRR.motorTorque);
        Assert.Equal(10, ai.wheelRR.brakeTorque);
    }

    [Fact]
    public void EngineSoundPitchRunsFromOneToTwoInsideAGear()
    {
        Game.Start(1);
        AudioSource engine = Game.Get<AudioSource>("AI1");
        // The pitch is 1.25 at speed 90 (rpm 500) and 1.75 at 30 (rpm 166.67), and 2.5 at 220 (rpm
        // 1222.2).
        Game.Do("rpm AI1 500", "wait 0.04");
        Assert.Equal(1.25f, engine.pitch, 4);
        Game.Do("rpm AI1 166.67", "wait 0.04");
        Assert.Equal(1.75f, engine.pitch, 4);
        // Past the last entry the top gear's pitch goes on rising.
        Game.Do("rpm AI1 1222.2", "wait 0.04");
        Assert.Equal(2.5f, engine.pitch, 4);
    }

    [Fact]
    public void GetSteerTurnsTowardTheWaypointAdvancesAndWraps()
    {
        // At first AI1 steers right and AI2 left. Moving AI1 5 forward reaches waypoint 0 and
        // advances it to 1 just once. From waypoint 3, the move to 75 wraps it back to 0 and
        // leaves the wheels straight.
        Game.Start(1);
        AICarScript ai = AI("AI1");
        Game.Do("wait 0.02");
        Assert.True(ai.wheelFL.steerAngle > 0);
        Assert.True(AI("AI2").wheelFL.steerAngle < 0);
        Assert.Equal(0, ai.currentPathObj);
        Game.Do("move AI1 0 0 5", "wait 0.02");
        Assert.Equal(1, ai.currentPathObj);
        Game.Do("wait 0.02");
        Assert.Equal(1, ai.currentPathObj);
        ai.currentPathObj = 3;
        Game.Do("move AI1 0 0 75", "wait 0.02");
        Assert.Equal(0, ai.currentPathObj);
        Assert.Equal(0, ai.wheelFL.steerAngle);
    }

    [Fact]
    public void BrakeSectorBrakesAFastAICarUntilItLeaves()
    {
        Game.Start(1);
        AICarScript ai = AI("AI1");
        // The coupe's stay in the sector changes nothing for AI1. AI1 at speed 90 gets 200 brake
        // torque on both rear wheels and the active light, and leaving the sector releases all of
        // it.
        Game.Do("stay \"brake sector\" \"Sport Coupe\"", "rpm AI1 500", "wait 0.04", "stay \"brake sector\" AI1");
        Assert.True(ai.inSector);
        Assert.True(ai.isBreaking);
        Assert.Equal(200, ai.wheelRL.brakeTorque);
        Assert.Equal(200, ai.wheelRR.brakeTorque);
        Assert.Equal("activeBreakLight", ai.breakingMesh.material.name);
        Game.Do("exit \"brake sector\" AI1");
        Assert.False(ai.inSector);
        Assert.False(ai.isBreaking);
        Assert.Equal(0, ai.wheelRL.brakeTorque);
    }

    [Fact]
    public void BrakeSectorBrakesFromMinCarSpeedUp()
    {
        Game.Start(1);
        AICarScript ai = AI("AI1");
        // Speed 40 (rpm 222.23) counts as in the sector. Speed 36 (rpm 200) does not, and
        // isBreaking still reads true while the brake torque is 0.
        Game.Do("rpm AI1 222.23", "wait 0.04", "stay \"brake sector\" AI1");
        Assert.Equal(40, ai.currentSpeed);
        Assert.True(ai.inSector);
        Game.Do("rpm AI1 200", "wait 0.04", "stay \"brake sector\" AI1");
        Assert.False(ai.inSector);
        Assert.True(ai.isBreaking);
        Assert.Equal(0, ai.wheelRR.brakeTorque);
    }

    [Fact]
    public void AICarIsStoppedOnceItsLapCounts()
    {
        // After AI1's finish, both its front wheels turn to 45 and both rear wheels get 100 brake,
        // and "AI1 stop" is written; AI2 keeps driving.
        Game.Start(1);
        AICarScript ai = AI("AI1");
        Game.Do("wait 0.04");
        Assert.NotEqual(45, ai.wheelFL.steerAngle);
        Assert.DoesNotContain("AI1 stop", Game.Output);
        Game.Do("enter finish AI1", "wait 0.02");
        Assert.Equal((45f, 45f), (ai.wheelFL.steerAngle, ai.wheelFR.steerAngle));
        Assert.Equal((100f, 100f), (ai.wheelRL.brakeTorque, ai.wheelRR.brakeTorque));
        Assert.Contains("AI1 stop", Game.Output);
        Assert.NotEqual(45, AI("AI2").wheelFL.steerAngle);
    }

    [Fact]
    public void LapsCountPerCarAndThePositionFreezesWithThePlayersLap()
    {
        // A stale lap count of 4 is reset to 0 at start. Metal is ignored, a wheel counts for its
        // AI1, and the position drops from 1 to 2. Once the player has lapped, lapes turns true
        // and AI2's lap no longer moves the position.
        Game.Start(1);
        LapCounter.AI2Laps = 4;
        Game.Do("wait 0.02");
        Assert.Equal(0, LapCounter.AI2Laps);
        CaclPos_Laps position = Game.Get<CaclPos_Laps>("Main");
        Assert.Equal(1, position.Position);
        Game.Do("enter finish metal", "enter finish \"AI1 wheel FL\"", "wait 0.02");
        Assert.Equal((0, 1, 0), (LapCounter.CarLaps, LapCounter.AI1Laps, LapCounter.AI2Laps));
        Assert.False(Game.Get<LapCounter>("finish").lapes);
        Assert.Equal(2, position.Position);
        Game.Do("enter finish \"Sport Coupe\"", "enter finish AI2", "wait 0.02");
        Assert.Equal((1, 1, 1), (LapCounter.CarLaps, LapCounter.AI1Laps, LapCounter.AI2Laps));
        Assert.True(Game.Get<LapCounter>("finish").lapes);
        Assert.Equal(2, position.Position);
    }

    [Fact]
    public void DetectorKeepsRightWhenBothAreSet()
    {
        // When both flags are set, the next frame keeps right and clears left.
        Game.Start(1);
        AICarDetector detector = Game.Get<AICarDetector>("detector");
        detector.thisLeft = true;
        Game.Do("wait 0.02");
        Assert.True(detector.thisLeft);
        detector.thisRight = true;
        Game.Do("wait 0.02");
        Assert.True(detector.thisRight);
        Assert.False(detector.thisLeft);
    }

    [Fact]
    public void MoversMoveByFrameTime()
    {
        // After one second, each mover has gone its speed in units per second: 1, 5, 12 and 1
        // along -z, and the slider 10 along x.
        Game.Start(1);
        Game.Do("wait 1");
        Assert.Equal(-1, Game.Find("mover").transform.position.z, 3);
        Assert.Equal(-5, Game.Find("mover 1").transform.position.z, 3);
        Assert.Equal(-12, Game.Find("mover 2").transform.position.z, 3);
        Assert.Equal(-1, Game.Find("mover 3").transform.position.z, 3);
        Assert.Equal(10, Game.Find("slider").transform.position.x, 3);
    }

    [Fact]
    public void ActivatorsShowTheirObjects()
    {
        // Entry by metal shows gate's one object and all six of group's objects.
        Game.Start(1);
        Assert.False(Game.Find("gate object 1").activeSelf);
        Game.Do("enter gate metal", "enter group metal");
        Assert.True(Game.Find("gate object 1").activeSelf);
        Assert.All(Enumerable.Range(1, 6), i => Assert.True(Game.Find("group object " + i).activeSelf));
    }

    [Fact]
    public void DeactivatorsHideTheirObjects()
    {
        // Entry by metal hides both of pair's objects and all ten of ten's objects.
        Game.Start(1);
        Game.Do("enter pair metal", "enter ten metal");
        Assert.All(Enumerable.Range(1, 2), i => Assert.False(Game.Find("pair object " + i).activeSelf));
        Assert.All(Enumerable.Range(1, 10), i => Assert.False(Game.Find("ten object " + i).activeSelf));
    }
}
