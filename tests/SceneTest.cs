using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Does the engine's part of loading a scene: each test starts on an empty scene, with
/// the scripts' statics as a fresh start has them, and builds its objects as a scene would.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        foreach (Type t in typeof(GameControllerScript).Assembly.GetTypes())
            if (typeof(MonoBehaviour).IsAssignableFrom(t))
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly)
                        f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                t.TypeInitializer?.Invoke(null, null);
            }
    }

    protected static GameObject Obj(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    protected static T Add<T>(GameObject g) where T : Component => (T)g.AddComponent(typeof(T));

    protected static Touch At(float x, float y, int finger = 0) =>
        new Touch { fingerId = finger, position = new Vector2(x, y), tapCount = 1, phase = TouchPhase.Moved };

    /// <summary>The touches held from now on.</summary>
    protected static void Hold(params Touch[] touches)
    {
        Engine.touches.Clear();
        Engine.touches.AddRange(touches);
    }

    protected static void Hit(GameObject target, GameObject by) => target.SendMessage("OnCollisionEnter", new Collision(by));

    /// <summary>Degrees between two directions.</summary>
    protected static double Angle(Vector3 a, Vector3 b) =>
        Math.Acos(Math.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / Math.Sqrt(a.sqrMagnitude * b.sqrMagnitude), -1, 1)) * 180 / Math.PI;

    /// <summary>A touchpad or, with touchPad false, a joystick whose texture sits at inset.</summary>
    protected static Joystickforturret Stick(bool touchPad, Rect inset = default)
    {
        GameObject g = Obj(touchPad ? "pad" : "stick");
        Add<AudioSource>(g);
        var stick = Add<Joystickforturret>(g);
        stick.touchPad = touchPad;
        var gui = (GUITexture)g.GetComponent(typeof(GUITexture));
        gui.pixelInset = inset;
        gui.texture = new Texture2D(64, 64);
        return stick;
    }
}
