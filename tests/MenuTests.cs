/*
 * Drives the start-menu scripts frame by frame through Engine.Step and checks their GUI
 * rectangles, loaded level and transforms, each test building its own objects on the reset scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void StartScreenDrawsBackdropAndButtonAndAClickLoadsLevel2()
    {
        var menu = Add<forpremenuscene>(Obj("menu"));
        menu.yourtexture = Tex();
        menu.mySkin1 = Skin();
        Engine.Step();
        Assert.Equal(new Rect(0, 0, 1280, 720), Engine.gui[0].rect);
        Assert.Equal(new Rect(0, 0, 106, 106), Engine.gui[1].rect);
        Assert.Equal(0, Application.loadedLevel);
        // (50,50) lies inside the 106 by 106 button at the top-left corner, so a click there on
        // the next frame loads level 2.
        Engine.click = new Vector2(50, 50);
        Engine.Step();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void MenuCameraKeepsFacingItsTarget()
    {
        var cam = Add<camrarotatenewgame>(Obj("camera", "Untagged", 0, 5, -10));
        cam.target = Obj("tank").transform;
        Engine.Step();
        // The camera at (0,5,-10) looks at the tank at the origin along (0,-5,10); once the tank
        // moves to (10,0,0), that direction becomes (10,-5,10).
        Assert.Equal(0, Angle(cam.transform.forward, new Vector3(0, -5, 10)), 1);
        cam.target.position = new Vector3(10, 0, 0);
        Engine.Step();
        Assert.Equal(0, Angle(cam.transform.forward, new Vector3(10, -5, 10)), 1);
    }

    [Fact]
    public void AutoSpinTurnsAboutWorldUpAndVSwingsItsYaw()
    {
        var spin = Add<AutoSpin>(Obj("spin"));
        spin.transform.rotation = Quaternion.Euler(30, 0, 0);
        var swing = Add<v>(Obj("swing"));
        // 421 frames at a sixth of a degree each give a heading of 421/6, about 70.17 degrees;
        // spinning about world up keeps the 30 degree tilt, so forward.y stays at -sin 30 = -0.5.
        Engine.Step(60 * 7 + 1);
        Assert.Equal(421 / 6.0, Heading(spin.transform), 2);
        Assert.Equal(-0.5f, spin.transform.forward.y, 4);
        Assert.Equal(50, Heading(swing.transform), 1);
    }

    [Fact]
    public void RotateSpins1000DegreesASecondButNotWhilePausedOrDead()
    {
        var rotor = Add<rotate>(Obj("rotor"));
        // Three frames of a sixtieth of a second at 1000 degrees a second make 50 degrees; the six
        // later frames, first paused and then with maxHealth 0, must add nothing.
        Engine.Step(3);
        Assert.Equal(50, Heading(rotor.transform), 3);
        GameControllerScript.isPause = true;
        Engine.Step(3);
        GameControllerScript.isPause = false;
        GameControllerScript.maxHealth = 0;
        Engine.Step(3);
        Assert.Equal(50, Heading(rotor.transform), 3);
    }
}
