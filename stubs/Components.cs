// Stand-in for the Unity engine (not Unity's code): GUI, audio, physics, animation and camera
// parts as the game's scripts call them. There is no renderer, physics solver or audio device:
// drawing and playing are recorded in Engine, and the host delivers collisions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static int depth;

        public static void DrawTexture(Rect position, Texture image) => Engine.gui.Add(new Engine.Drawn { rect = position, texture = image });

        public static void Label(Rect position, string text, GUIStyle style) => Engine.gui.Add(new Engine.Drawn { rect = position, text = text });

        /// <summary>True when the host's click of this frame falls in the button.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.gui.Add(new Engine.Drawn { rect = position, text = text });
            return Engine.click is Vector2 c && position.Contains(c);
        }
    }

    public class GUIStyle
    {
        public int fontSize;
        public Font font;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;
    }

    public class Font : Object
    {
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    /// <summary>A texture on screen at pixelInset, offset by its transform's x and y in screen fractions.</summary>
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Texture texture;

        public bool HitTest(Vector3 screenPosition)
        {
            Rect r = pixelInset;
            r.x += transform.position.x * Screen.width;
            r.y += transform.position.y * Screen.height;
            return r.Contains(screenPosition);
        }
    }

    public class GUIText : Behaviour
    {
        public Vector2 pixelOffset;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Plays by recording the clip in Engine.played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;

        public void Play() => Engine.played.Add(clip);

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => Engine.played.Add(clip);

        /// <summary>Plays the clip on a new "One shot audio" object at position.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            var source = (AudioSource)go.AddComponent(typeof(AudioSource));
            source.clip = clip;
            source.Play();
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public enum RigidbodyConstraints { None, FreezeAll = 126 }

    /// <summary>Moves by its velocity each frame; no gravity or contacts (no solver).</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public bool useGravity = true;
        public RigidbodyConstraints constraints;

        /// <summary>Changes velocity by force / mass over one physics step (a frame here).</summary>
        public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>Hits nothing: there is no physics solver.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            return false;
        }
    }

    public enum WrapMode { Default, Once }

    public class AnimationState
    {
        public WrapMode wrapMode;
        public int layer;
    }

    public class AnimationClip : Object
    {
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public bool isPlaying;

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState();

        public bool Play(string animation) => isPlaying = true;
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>The camera of the first active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (g.GetComponent(typeof(Camera)) is Camera c)
                        return c;
                return null;
            }
        }

        /// <summary>Pixels from the bottom left, and z the distance ahead of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float f = Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360);
            return new Vector3(Screen.width / 2f + p.x / p.z * f, Screen.height / 2f + p.y / p.z * f, p.z);
        }
    }

    public static class GeometryUtility
    {
        /// <summary>The view frustum's left, right, bottom, top, near (0.3) and far (1000) planes, facing inward.</summary>
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Transform t = camera.transform;
            float v = (float)Math.Tan(camera.fieldOfView * Math.PI / 360), h = v * Screen.width / Screen.height;
            Plane Side(float x, float y, float z) => new Plane(t.TransformDirection(new Vector3(x, y, z)), t.position);
            return new[]
            {
                Side(1, 0, h), Side(-1, 0, h), Side(0, 1, v), Side(0, -1, v),
                new Plane(t.forward, t.position + t.forward * 0.3f), new Plane(-t.forward, t.position + t.forward * 1000f),
            };
        }
    }
}
