// Stand-in for the Unity engine (UnityEngine): objects, components and transforms, the part of the
// engine that the scripts in src/ build on. Host.cs runs them frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null and converts to false.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) => Host.destroyQueue.Add(o);

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).keep = true;

        public static T FindObjectOfType<T>() where T : Object =>
            Host.ActiveObjects().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name, GameObject parent = null, bool active = true)
        {
            this.name = name;
            this.active = active;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            transform.parent = parent?.transform;
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Host.Wake(this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() => GetComponent<T>() ?? (transform.parent ? transform.parent.gameObject.GetComponentInParent<T>() : default);

        public bool CompareTag(string t) => tag == t;

        /// <summary>
        /// Objects that become active get Awake at once and Start in the next frame.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (activeInHierarchy) Host.Wake(this);
        }

        public static GameObject Find(string name) => Host.ActiveObjects().FirstOrDefault(g => g.name == name);

        public static GameObject FindWithTag(string tag) => Host.ActiveObjects().FirstOrDefault(g => g.tag == tag);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.ActiveObjects().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine at once up to its first yield, as Unity does, then once a frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { owner = this, body = routine });

        public void StopCoroutine(IEnumerator routine) => Host.routines.RemoveAll(r => r.body == routine);
    }

    /// <summary>
    /// Keeps a local position under its parent, euler angles and scale; rotation and scale of the
    /// parent are not applied to children.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition, eulerAngles, localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                if (parentTransform == null) Host.roots.Remove(gameObject);
                parentTransform = value;
                if (value == null) Host.roots.Add(gameObject); else value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent ? parent.position + localPosition : localPosition;
            set => localPosition = parent ? value - parent.position : value;
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
            set => eulerAngles = value.eulerAngles;
        }

        public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public void LookAt(Vector3 target)
        {
            var d = target - position;
            eulerAngles = new Vector3(-Mathf.Atan2(d.y, (float)Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }

        /// <summary>
        /// The old API: turns the object in place about a world axis by an angle in radians.
        /// </summary>
        public void RotateAround(Vector3 axis, float angle) => eulerAngles = eulerAngles + axis * (angle * Mathf.Rad2Deg);
    }
}
