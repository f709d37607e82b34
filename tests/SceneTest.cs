using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts share statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Does the engine's part of loading a scene: each test starts on an empty scene, with
/// the scripts' statics as a fresh start has them, and builds its objects as a scene would.</summary>
public abstract class SceneTest
{
    /// <summary>The scripts' statics as they are before any test runs.</summary>
    static readonly List<(FieldInfo field, object value)> statics = typeof(GameControllerScript).Assembly.GetTypes()
        .Where(t => typeof(MonoBehaviour).IsAssignableFrom(t))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();

    protected SceneTest()
    {
        Engine.Reset();
        foreach ((FieldInfo field, object value) in statics)
            field.SetValue(null, value);
    }

    protected static GameObject Obj(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    protected static GameObject Prefab(string name) => Engine.Prefab(Obj(name));

    protected static Texture2D Tex() => new Texture2D(8, 8);

    protected static GUISkin Skin() => new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle() } };

    protected static GameObject Smoke()
    {
        GameObject g = Obj("smoke");
        Add<ParticleEmitter>(g);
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

    /// <summary>Degrees the transform's forward turns from z toward x.</summary>
    protected static double Heading(Transform t) => Math.Atan2(t.forward.x, t.forward.z) * 180 / Math.PI;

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

    /// <summary>The HUD's pause dialog script with its panels, textures and style.</summary>
    protected static pauseDialog Dialog()
    {
        var d = Add<pauseDialog>(Obj("HUD"));
        d.AdPanel = Obj("ad panel");
        d.pauseButton = Obj("pause button");
        d.failDialog = Obj("fail dialog");
        d.joyStickObject = Obj("joystick");
        d.fireButtonN = Obj("fire button");
        d.healthbgTexture = d.healthbarTexture = Tex();
        d.ScoreTexture = Tex();
        d.myStyle = new GUIStyle();
        return d;
    }

    /// <summary>activeGuiLayers with its pause button, and the pause dialog and quit box hidden.</summary>
    protected static activeGuiLayers Layers()
    {
        var l = Add<activeGuiLayers>(Obj("layers"));
        l.pausebutton = Obj("pause button");
        l.pausedialog = Obj("pause dialog");
        l.quitbox = Obj("quit box");
        l.pausedialog.active = l.quitbox.active = false;
        return l;
    }

    protected static void Press(int buttonCode)
    {
        GameObject b = Obj("button");
        Add<pausebuttons>(b).code = buttonCode;
        b.SendMessage("OnMouseDown");
        Engine.Step();
    }

    /// <summary>"Player Tank" driven by FirstPersonControl with a move touchpad.</summary>
    protected static FirstPersonControl Tank()
    {
        GameObject tank = Obj("Player Tank", "Player");
        var drive = Add<FirstPersonControl>(tank);
        drive.smokeL = Smoke();
        drive.smokeR = Smoke();
        drive.bg = Add<AudioSource>(tank);
        drive.sound = new AudioClip();
        drive.explosion = Prefab("explosion");
        drive.moveTouchPad = Stick(true);
        return drive;
    }
}
