// Stand-in for the game engine, not the engine itself: the loaded scene, the frame loop with the
// scripts' Awake, OnEnable, Start and Update, coroutines and key input. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The host's scene builders by name; each creates the scene's objects and wires them.
        /// </summary>
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        /// <summary>
        /// Set by Application.Quit; the host stops when it sees it.
        /// </summary>
        public static bool quit;
        public static List<GameObject> objects = new List<GameObject>();
        internal static string next;
        internal static bool loading;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static int frame;
        static List<Routine> routines = new List<Routine>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Routine
        {
            public IEnumerator body;
            public float until;
            public int frame;
        }

        /// <summary>
        /// Drops the old scene, builds the named one, then wakes every object active in it.
        /// </summary>
        public static void Load(string name)
        {
            objects.Clear();
            routines.Clear();
            scene = name;
            next = null;
            loading = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Enable(go);
                }
            }
        }

        /// <summary>
        /// A prefab is an object made by make and kept out of the scene; Instantiate calls make
        /// again for each copy.
        /// </summary>
        public static GameObject Prefab(Func<GameObject> make)
        {
            GameObject go = make();
            Remove(go);
            go.prefab = make;
            return go;
        }

        internal static GameObject Copy(GameObject original)
        {
            bool was = loading;
            loading = true;
            GameObject copy = original.prefab();
            loading = was;
            copy.prefab = original.prefab;
            if (!was)
            {
                Enable(copy);
            }
            return copy;
        }

        internal static void Remove(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform)
            {
                Remove(child.gameObject);
            }
        }

        /// <summary>
        /// Awake (once) and OnEnable for the scripts of an object that is now active, and its
        /// active children.
        /// </summary>
        internal static void Enable(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                if (!mb.awoken)
                {
                    mb.awoken = true;
                    Call(mb, "Awake");
                }
                Call(mb, "OnEnable");
            }
            foreach (Transform child in go.transform)
            {
                Enable(child.gameObject);
            }
        }

        /// <summary>
        /// One frame: time moves on, Start for scripts not yet started, Update for all active
        /// ones, then the coroutines whose wait is over; a requested scene loads at its end.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Time.time += Time.deltaTime;
            GameObject[] live = objects.ToArray();
            foreach (GameObject go in live)
            {
                foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                {
                    if (go.activeInHierarchy && !mb.started)
                    {
                        mb.started = true;
                        Call(mb, "Start");
                    }
                }
            }
            foreach (GameObject go in live)
            {
                foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                {
                    if (go.activeInHierarchy)
                    {
                        Call(mb, "Update");
                    }
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.frame < frame && Time.time >= r.until)
                {
                    Step(r);
                }
            }
            keys.Clear();
            if (next != null)
            {
                Load(next);
            }
        }

        /// <summary>
        /// Frames for that many seconds of game time, or until Application.Quit.
        /// </summary>
        public static void Run(float seconds)
        {
            int count = (int)Math.Round(seconds / Time.deltaTime);
            for (int i = 0; i < count && !quit; i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// One frame with that key down.
        /// </summary>
        public static void Key(KeyCode key)
        {
            keys.Add(key);
            Frame();
        }

        internal static void StartRoutine(IEnumerator body)
        {
            Routine r = new Routine { body = body };
            routines.Add(r);
            Step(r);
        }

        /// <summary>
        /// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds that long.
        /// </summary>
        static void Step(Routine r)
        {
            r.frame = frame;
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.until = wait == null ? 0 : Time.time + wait.seconds;
        }

        static void Call(MonoBehaviour mb, string name)
        {
            Type type = mb.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                methods[(type, name)] = method;
            }
            method?.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}
