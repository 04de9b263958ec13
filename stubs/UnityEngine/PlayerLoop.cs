// Stand-in for the Unity engine: its player loop and scene loading, driven by the host one fixed
// step at a time. Not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour owner, string method, float due)>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static int frame;
        internal static string sceneToLoad;

        /// <summary>
        /// Each scene that LoadScene asked for, in order.
        /// </summary>
        public static readonly List<string> ScenesLoaded = new List<string>();

        /// <summary>
        /// One step: pending Starts, FixedUpdate, Update, the coroutines, the invokes that are due,
        /// then the destroys and a pending scene load. Time then moves on by Time.deltaTime.
        /// </summary>
        public static void Step()
        {
            Coroutine[] resumed = routines.ToArray();
            foreach (MonoBehaviour b in Live())
                if (!b.started)
                {
                    b.started = true;
                    b.Call("Start");
                }
            foreach (MonoBehaviour b in Live())
                if (b.started)
                    b.Call("FixedUpdate");
            foreach (MonoBehaviour b in Live())
                if (b.started)
                    b.Call("Update");
            foreach (Coroutine c in resumed)
                if (routines.Contains(c) && (c.owner == null || !c.routine.MoveNext()))
                    routines.Remove(c);
            foreach (var i in invokes.ToArray())
                if (i.due <= Time.time + 0.001f && invokes.Remove(i) && i.owner != null)
                    i.owner.Call(i.method);
            foreach (Object o in destroys.ToArray())
                Kill(o);
            destroys.Clear();
            if (sceneToLoad != null)
            {
                foreach (GameObject g in scene.ToArray())
                    if (g.transform.parent == null && !g.kept)
                        Kill(g);
                ScenesLoaded.Add(sceneToLoad);
                sceneToLoad = null;
            }
            frame++;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds / Time.deltaTime); i > 0; i--)
                Step();
        }

        /// <summary>
        /// Destroys every scene object and starts time again from zero.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject g in scene.ToArray())
                Kill(g);
            destroys.Clear();
            invokes.Clear();
            routines.Clear();
            ScenesLoaded.Clear();
            sceneToLoad = null;
            frame = 0;
        }

        static List<MonoBehaviour> Live()
        {
            var live = new List<MonoBehaviour>();
            foreach (GameObject g in scene)
                if (g.activeSelf)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour b && b.enabled && b.awoken)
                            live.Add(b);
            return live;
        }

        static void Kill(Object o)
        {
            if (o.destroyed)
                return;
            o.destroyed = true;
            if (o is Component c)
                c.gameObject.components.Remove(c);
            if (o is GameObject g)
            {
                scene.Remove(g);
                g.transform.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                foreach (Component k in g.components)
                    k.destroyed = true;
                foreach (Transform child in g.transform.children.ToArray())
                    Kill(child.gameObject);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the current step: every scene object that DontDestroyOnLoad
        /// does not keep is destroyed.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            PlayerLoop.sceneToLoad = sceneName;
        }
    }
}
