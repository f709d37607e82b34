// Stand-in for the Unity engine (not Unity's code): objects, GameObjects, components and
// transforms, with the Unity semantics the game's scripts rely on (deferred Destroy, a removed
// object equal to null, clones by Instantiate, active objects only for Find).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool gone => destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.gone;

        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (IsNull(a) && IsNull(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Clones the GameObject hierarchy of original and returns the clone's counterpart of original.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = Clone(source, null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return original is Component c ? copy.components[source.components.IndexOf(c)] : copy;
        }

        static GameObject Clone(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            copy.components.Clear();
            foreach (Component c in source.components)
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                if (k is MonoBehaviour m)
                    m.awoken = m.started = false;
                copy.components.Add(k);
            }
            copy.transform.children = new List<Transform>();
            copy.transform.parentT = parent;
            parent?.children.Add(copy.transform);
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, copy.transform);
            return copy;
        }

        /// <summary>Removes obj at the end of the frame, or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!ReferenceEquals(obj, null))
                Engine.removals.Add(new Engine.Timed { target = obj, due = Time.time + t });
        }

        /// <summary>The active components of that type, in an array of that element type.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            Component[] found = Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            var array = (Object[])Array.CreateInstance(type, found.Length);
            found.CopyTo(array, 0);
            return array;
        }
    }

    public class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent(typeof(Transform));
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        public bool active { get => activeSelf; set => SetActive(value); }
        /// <summary>
        /// Only the flag changes here, so no OnEnable or OnDisable runs, unlike Unity, which calls
        /// them when a GameObject is activated or deactivated.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));
        public Collider collider => (Collider)GetComponent(typeof(Collider));
        public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));
        public Animation animation => (Animation)GetComponent(typeof(Animation));
        public ParticleEmitter particleEmitter => (ParticleEmitter)GetComponent(typeof(ParticleEmitter));
        public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>This object's and its children's components of that type, skipping inactive objects.</summary>
        public Component[] GetComponentsInChildren(Type type)
        {
            if (!activeSelf)
                return new Component[0];
            return components.Where(type.IsInstanceOfType)
                .Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren(type))).ToArray();
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null)
                    AddComponent(r.m_Type0);
            var c = (Component)Activator.CreateInstance(componentType);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>Calls the named method, public or not, on every script of this object, if it is active.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (activeInHierarchy)
                foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                    Engine.Call(script, methodName, value);
        }

        /// <summary>
        /// Matches the whole name only, unlike Unity, which reads a name containing '/' as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool gone => destroyed || gameObject.gone;

        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public Transform transform => gameObject.transform;

        public Rigidbody rigidbody => gameObject.rigidbody;
        public Collider collider => gameObject.collider;
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;
        public ParticleEmitter particleEmitter => gameObject.particleEmitter;
        public GUIText guiText => gameObject.guiText;

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public enum Space { World, Self }

    /// <summary>Position, rotation and scale; world values follow the parent chain.</summary>
    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        internal Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentT;
            // Only world position and rotation are restored; localScale is left as it was, unlike
            // Unity, whose parent setter also keeps the world scale.
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
            set
            {
                if (parent == null)
                    localPosition = value;
                else
                {
                    Vector3 p = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
                    localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
                }
            }
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = (parent == null ? value : Quaternion.Inverse(parent.rotation) * value).normalized;
        }

        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void Rotate(Vector3 eulerAngles, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
            if (relativeTo == Space.Self)
                localRotation = (localRotation * q).normalized;
            else
                rotation = q * rotation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));

        /// <summary>Moves along the transform's own axes.</summary>
        public void Translate(float x, float y, float z) => position += TransformDirection(new Vector3(x, y, z));

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field, so setting it calls no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1f);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Timed { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });

        public void CancelInvoke(string methodName) =>
            Engine.invokes.RemoveAll(t => ReferenceEquals(t.target, this) && t.method == methodName);
    }
}
