using UnityEngine;
using Xunit;

public class ControlTests : SceneTest
{
    [Fact]
    public void TouchpadDragGivesPositionFromTheTouchDownPoint()
    {
        // 1280 x 720: the pad covers (128, 72) to (768, 432), so a full swing is 320 px across, 180 up.
        Joystickforturret pad = Stick(true);
        Hold(At(300, 200));
        Engine.Step();
        Hold(At(460, 290));
        Engine.Step();
        Assert.Equal(0.5f, pad.position.x, 3);
        Assert.Equal(0.5f, pad.position.y, 3);
        Assert.True(pad.IsFingerDown());
    }

    [Fact]
    public void AJoystickTakingAFingerMakesTheOtherLetGo()
    {
        Joystickforturret pad = Stick(true);
        Joystickforturret stick = Stick(false, new Rect(1000, 100, 100, 100));
        Hold(At(300, 200));
        Engine.Step(2);
        Assert.True(pad.IsFingerDown());
        Hold(At(1050, 150));
        Engine.Step();
        Assert.True(stick.IsFingerDown());
        Assert.False(pad.IsFingerDown());
        Assert.Equal(Vector2.zero, pad.position);
    }

    [Fact]
    public void EmptyFuelEndsTheTankAfterTheGraceTime()
    {
        Tank();
        Hold(At(300, 200));
        Engine.Step();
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
}
