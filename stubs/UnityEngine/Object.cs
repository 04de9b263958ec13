// Stand-in for the Unity engine: the scene's objects, as far as the game's scripts and their host
// use them. Not Unity's code; it follows the Unity rules that the scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine
{
    /// <summary>
    /// Base of all that the scene holds. A destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            if (a is null || a.destroyed)
                return b is null || b.destroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Takes effect at the end of the current step: a GameObject leaves the scene with its
        /// children, a component leaves its GameObject.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
                PlayerLoop.destroys.Add(obj);
        }

        /// <summary>
        /// Keeps the object, or the component's GameObject, through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        /// <summary>
        /// Copies the GameObject with its children and components. Fields that pointed into the
        /// original point at the same place in the copy; the copy joins the scene and wakes.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            foreach (Object o in map.Values)
                for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(o) is Object old && map.TryGetValue(old, out Object now))
                            f.SetValue(o, now);
            copy.name = original.name + "(Clone)";
            copy.transform.parent = null;
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (Object o in map.Values)
                if (o is GameObject g)
                    PlayerLoop.scene.Add(g);
            foreach (Object o in map.Values)
                (o as GameObject)?.Wake();
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)original.MemberwiseClone();
            var transform = (Transform)original.transform.MemberwiseClone();
            map[original] = copy;
            map[original.transform] = transform;
            copy.kept = false;
            copy.components = original.components.ConvertAll(c =>
            {
                var clone = (Component)c.MemberwiseClone();
                clone.awoken = clone.started = false;
                map[c] = clone;
                return clone;
            });
            transform.children = original.transform.children.ConvertAll(child =>
            {
                Copy(child.gameObject, map);
                return (Transform)map[child];
            });
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        /// <summary>
        /// Joins the scene.
        /// </summary>
        public GameObject(string name) : this(name, true)
        {
        }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene)
                PlayerLoop.scene.Add(this);
        }

        /// <summary>
        /// The host's way to make a prefab: a GameObject kept out of the scene, whose components
        /// wake only in the copies that Instantiate makes.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        public bool active
        {
            get { return activeSelf; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        internal void Wake()
        {
            if (!activeSelf || !PlayerLoop.scene.Contains(this))
                return;
            foreach (Component c in components.ToArray())
                if (!c.awoken)
                {
                    c.awoken = true;
                    (c as MonoBehaviour)?.Call("Awake");
                }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return PlayerLoop.scene.FindAll(g => g.activeSelf && g.tag == tag).ToArray();
        }

        /// <summary>
        /// Calls the method on each script of this object that has it, as the host's physics
        /// delivers OnTriggerEnter and OnCollisionEnter.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray())
                (c as MonoBehaviour)?.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A script. Awake, Start, Update and FixedUpdate are found by name, private ones too.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal void Call(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : args);
        }

        public void Invoke(string methodName, float time)
        {
            PlayerLoop.invokes.Add((this, methodName, Time.time + time));
        }

        public void CancelInvoke(string methodName)
        {
            PlayerLoop.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return PlayerLoop.invokes.Exists(i => ReferenceEquals(i.owner, this) && i.method == methodName);
        }

        /// <summary>
        /// Runs the routine at once up to its first yield, then resumes it once a step.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            if (routine.MoveNext())
                PlayerLoop.routines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            PlayerLoop.routines.Remove(routine);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
    }

    /// <summary>
    /// Position and rotation, local to the parent; children move with it.
    /// </summary>
    public sealed class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        internal Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 localEulerAngles
        {
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        /// <summary>
        /// Moves along the object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            position += rotation * new Vector3(x, y, z);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Keeps the local position and rotation, now relative to the new parent.
        /// </summary>
        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }
}
