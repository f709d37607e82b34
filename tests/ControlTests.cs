/*
 * Checks the touch joysticks and the tank and turret drivers. Each test holds simulated touches,
 * steps frames and reads pad positions, transforms, audio and the static fuel counters. Pixel
 * figures refer to the 1280 x 720 screen, with touch y growing upward.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ControlTests : SceneTest
{
    [Fact]
    public void TouchpadDragGivesPositionAndReleaseResetsIt()
    {
        // 1280 x 720: the pad covers (128, 72) to (768, 432), so a full swing is 320 px across, 180 up.
        Joystickforturret pad = Stick(true);
        // The first touch sets the centre. Moving 160 px right and 90 px up from it is half of
        // each full swing, so the position is (0.5, 0.5).
        Hold(At(300, 200));
        Engine.Step();
        Hold(At(460, 290));
        Engine.Step();
        Assert.Equal(0.5f, pad.position.x, 3);
        Assert.Equal(0.5f, pad.position.y, 3);
        Assert.Equal(0.7f, pad.audio.volume);
        Hold();
        Engine.Step();
        Assert.Equal(Vector2.zero, pad.position);
        Assert.False(pad.IsFingerDown());
        Assert.Equal(0f, pad.audio.volume);
        // A new touch after the release raises tapCount to 2, so the earlier touch still counts.
        Hold(At(300, 200));
        Engine.Step();
        Assert.Equal(2, pad.tapCount);
    }

    [Fact]
    public void DeadZoneZeroesSmallSwingsAndNormalizeRescalesTheRest()
    {
        Joystickforturret pad = Stick(true);
        pad.deadZone = new Vector2(0.2f, 0.2f);
        pad.normalize = true;
        Hold(At(300, 200));
        Engine.Step();
        // From the same start, 32 px right is 0.1 of 320, inside the 0.2 dead zone, so x is 0. 108
        // px up is 0.6 of 180, and normalize maps it to (0.6 - 0.2) / (1 - 0.2) = 0.5.
        Hold(At(332, 308));
        Engine.Step();
        Assert.Equal(0f, pad.position.x);
        Assert.Equal(0.5f, pad.position.y, 3);
    }

    [Fact]
    public void AJoystickTakingAFingerMakesTheOtherLetGo()
    {
        Joystickforturret pad = Stick(true);
        Joystickforturret stick = Stick(false, new Rect(1000, 100, 100, 100));
        Hold(At(300, 200));
        Engine.Step(2);
        Assert.True(pad.IsFingerDown());
        // Touching inside the second stick's rect must make the first pad let go and zero its
        // position.
        Hold(At(1050, 150));
        Engine.Step();
        Assert.True(stick.IsFingerDown());
        Assert.Equal(-20 / 70f, stick.position.x, 3);
        Assert.False(pad.IsFingerDown());
        Assert.Equal(Vector2.zero, pad.position);
    }

    [Fact]
    public void EmptyFuelEndsTheTankAfterTheGraceTime()
    {
        Tank();
        Hold(At(300, 200));
        Engine.Step();
        // A sliver of fuel runs out within three frames of driving. The tank then lasts past 4 s
        // and is gone, with an explosion, by 6 s.
        FirstPersonControl.maxFuel = 0.015f;
        Hold(At(300, 290));
        Engine.Step(3);
        Assert.True(FirstPersonControl.maxFuel <= 0);
        Engine.Step(60 * 4);
        Assert.NotNull(GameObject.Find("Player Tank"));
        Engine.Step(60 * 2);
        Assert.Null(GameObject.Find("Player Tank"));
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
        Assert.True(EnemyBulletCollision.isPlayerDestroyed);
    }

    [Fact]
    public void EditorDrivesWithTheAxesAndBurnsNoFuel()
    {
        Application.platform = RuntimePlatform.WindowsEditor;
        FirstPersonControl drive = Tank();
        drive.turnSpeed = 100;
        // In the editor the axes drive the tank instead of touches, and fuel stays at 100.
        Engine.axes["Vertical"] = 1;
        Engine.axes["Horizontal"] = 1;
        Engine.Step(60);
        Assert.Equal(40, Heading(drive.transform), 2);
        Assert.True(drive.transform.position.z > 4);
        Assert.Equal(100f, FirstPersonControl.maxFuel);
    }

    [Fact]
    public void BackgroundClipEvery44sAndPauseHoldsAndMutesTheTank()
    {
        FirstPersonControl drive = Tank();
        // 44 s plus two frames covers the clip at the start and again at 44 s, hence two plays.
        Engine.Step(60 * 44 + 2);
        Assert.Equal(2, Engine.played.Count(c => c == drive.sound));
        Hold(At(300, 200));
        Engine.Step();
        Hold(At(300, 380));
        Engine.Step();
        GameControllerScript.isPause = true;
        Vector3 held = drive.transform.position;
        Engine.Step(30);
        Assert.Equal(held, drive.transform.position);
        Assert.True(drive.bg.mute);
    }

    [Fact]
    public void RotateJoystickTurnsTheTurret()
    {
        GameObject turret = Obj("turret");
        Joystickforturret stick = Stick(false, new Rect(900, 400, 120, 120));
        var move = Add<TurretMove>(stick.gameObject);
        move.playerTurret = turret;
        move.rotateJoystick = stick;
        // Dragging 116 px right and holding for 11 frames is expected to turn the turret 12
        // degrees.
        Hold(At(984, 460));
        Engine.Step();
        Hold(At(1100, 460));
        Engine.Step(11);
        Assert.Equal(12, Heading(turret.transform), 3);
    }

    [Fact]
    public void FpsturretTurnsTheTankTurretAndBurnsItsFuel()
    {
        GameObject turret = Obj("TankTurret");
        var fps = Add<fpsturret>(Obj("fps"));
        fps.smokeL = Smoke();
        fps.smokeR = Smoke();
        fps.turnSpeed = 100;
        fps.moveTouchPad = Stick(true);
        Hold(At(300, 200));
        Engine.Step();
        Hold(At(460, 290));
        // 61 frames at a half swing burn 0.6 fuel and turn the object named TankTurret by 15
        // degrees.
        Engine.Step(61);
        Assert.Equal(15, Heading(turret.transform), 2);
        Assert.Equal(99.4f, fpsturret.maxFuel, 3);
    }
}
