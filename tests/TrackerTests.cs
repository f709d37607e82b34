/*
 * Checks the enemy trackers: which enemy gets marked, how far each tracker turns in one frame
 * toward its target, and that a tracker stops once its enemy is gone.
 */
using UnityEngine;
using Xunit;

public class TrackerTests : SceneTest
{
    /// <summary>
    /// Builds an Enemy3 with a marker texture whose TextureOnObjects starts enabled only when
    /// marked is true.
    /// </summary>
    static GameObject Enemy(float x, float z, bool marked)
    {
        GameObject e = Obj("enemy", "Enemy3", x, 0, z);
        Add<TextureOnObjects>(e).texture = new Texture2D(16, 16);
        ((Behaviour)e.GetComponent(typeof(TextureOnObjects))).enabled = marked;
        return e;
    }

    [Fact]
    public void Enemy3TrackerTurnsAtItsCappedRateTowardTheNearestAndMarksIt()
    {
        GameObject cam = Obj("Main Camera", "MainCamera", 0, 5, -50);
        // From the origin, where the trackers sit, the enemies lie 10, 20 and 30 units away; the
        // camera is nearer to mid, so marking near rules out distance from the camera.
        GameObject near = Enemy(10, 0, false), mid = Enemy(0, -20, false), far = Enemy(-30, 0, true);
        var tracker = Add<Enemy3Tracker>(Obj("tracker"));
        tracker.Camera = Add<Camera>(cam);
        tracker.closest = far;
        // A second tracker with closest unset shares the camera and must step without failing.
        Add<Enemy3Tracker>(Obj("tracker with no closest yet")).Camera = tracker.Camera;
        Engine.Step();
        Assert.True(((Behaviour)near.GetComponent(typeof(TextureOnObjects))).enabled);
        Assert.False(((Behaviour)far.GetComponent(typeof(TextureOnObjects))).enabled);
        Assert.False(((Behaviour)mid.GetComponent(typeof(TextureOnObjects))).enabled);
        Assert.True(tracker.transform.forward.x > 0);
        // A cap of 1.5 radians a second over one sixtieth of a second is about 1.43 degrees.
        Assert.Equal(1.5 / 60 * 180 / System.Math.PI, Angle(tracker.transform.forward, Vector3.forward), 3);
        Engine.Step();
        Assert.Single(Engine.gui);
    }

    [Fact]
    public void Enemy7TrackerAndLookattankTurnAtTheirCappedRatesAndTheTrackerStopsWhenItsLastEnemyIsGone()
    {
        GameObject enemy = Obj("enemy 7", "Enemy7", 10, 0, 0);
        Obj("Main_Turre", "Untagged", -10, 0, 0);
        var tracker = Add<Enemy7Tracker>(Obj("tracker 7"));
        var looker = Add<lookattank>(Obj("looker"));
        Engine.Step();
        // Tracker 7 turns 1.3/60 radians toward the enemy at +x, while the looker turns 1.5/60
        // radians toward Main_Turre at -x, which gives its negative heading.
        Assert.Equal(1.3 / 60 * 180 / System.Math.PI, Heading(tracker.transform), 3);
        Assert.Equal(-1.5 / 60 * 180 / System.Math.PI, Heading(looker.transform), 3);
        Object.Destroy(enemy);
        Engine.Step();
        // The heading is read after the frame that follows the destroy, and the frame after that
        // must leave it unchanged.
        double heading = Heading(tracker.transform);
        Engine.Step();
        Assert.Equal(heading, Heading(tracker.transform), 3);
    }
}
