// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours and the frame loop, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// This stub marks any object, child or root, and children of a kept object survive with
        /// it; Unity applies DontDestroyOnLoad only to root objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).keep = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// This stub matches only the exact name, not a slash path as Unity's GameObject.Find
        /// accepts; like Unity, it skips inactive objects.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => !o.destroyed && o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public new string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        /// <summary>
        /// This stub searches only direct children, by exact name; Unity's Transform.Find also
        /// takes a path such as a/b.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, it = routine });
            return new Coroutine();
        }

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null).Invoke(this, null));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => min >= max ? min : rng.Next(min, max);
        /// <summary>
        /// This stub never returns max; Unity's float Range includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r:0.000}, {g:0.000}, {b:0.000}, {a:0.000})";
    }

    /// <summary>A blank placeholder image that has only its name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played, for the host to print.</summary>
        public string state;
        public void Play(string stateName) => state = stateName;
    }

    public static class Screen
    {
        public static float brightness = 1;
    }

    /// <summary>
    /// The frame loop that Unity's player runs: scene loads, Awake, Start, Update and coroutines.
    /// The host lists its scenes here and calls Frame.
    /// </summary>
    public static class Engine
    {
        public static readonly List<KeyValuePair<string, Action>> Scenes = new List<KeyValuePair<string, Action>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static int pendingScene = -1;
        static int frame;
        static readonly HashSet<string> logged = new HashSet<string>();

        internal class Routine { public MonoBehaviour owner; public IEnumerator it; public float until; public int frame; }

        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed).ToList();

        internal static IEnumerable<MonoBehaviour> Live() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Runs one frame that lasts the given seconds of real time.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            Time.time += seconds * Time.timeScale;
            // Behaviours created during a frame get Awake at the start of the next frame, or right
            // after a scene load, not at creation as in Unity.
            foreach (var b in Live().Where(b => !b.awoken)) Awake(b);
            foreach (var b in Live().Where(b => b.enabled && !b.started && !b.destroyed))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Live().Where(b => b.enabled && b.started && !b.destroyed)) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                // This stub drops a routine only when its owner is destroyed, not when the
                // GameObject is deactivated as in Unity.
                if (r.owner.destroyed) routines.Remove(r);
                else if (frame > r.frame && Time.time >= r.until)
                {
                    routines.Remove(r);
                    Step(r);
                }
            }
            if (pendingScene >= 0) Load();
        }

        static void Load()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var o in Objects.Where(o => !Kept(o)))
            {
                // This stub marks objects destroyed without sending OnDestroy, which Unity calls
                // when a scene unloads.
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
            SceneManager.active = index;
            Scenes[index].Value();
            foreach (var b in Live().Where(b => !b.awoken)) Awake(b);
        }

        static bool Kept(GameObject o) => o.keep || (o.transform.parent != null && Kept(o.transform.parent.gameObject));

        static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake");
        }

        /// <summary>Sends a message to one behaviour, as Unity's SendMessage does: private methods too.</summary>
        public static void Call(MonoBehaviour b, string method)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) Invoke(b, m, null);
        }

        /// <summary>Runs a behaviour's method, starting it as a coroutine when it returns one; an exception is logged.</summary>
        internal static void Invoke(MonoBehaviour b, MethodInfo m, object[] parameters)
        {
            try
            {
                if (m.Invoke(b, parameters) is IEnumerator e) b.StartCoroutine(e);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException, b.GetType().Name + "." + m.Name);
            }
        }

        internal static void Step(Routine r)
        {
            try
            {
                if (!r.it.MoveNext()) return;
            }
            catch (Exception e)
            {
                Log(e, r.owner.GetType().Name + " coroutine");
                return;
            }
            r.frame = frame;
            r.until = Time.time + ((r.it.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        /// <summary>Writes an exception to stderr once, as Unity's console collapses repeats.</summary>
        public static void Log(Exception e, string where)
        {
            string text = e.GetType().Name + " in " + where + ": " + e.Message;
            if (logged.Add(text)) Console.Error.WriteLine(text);
        }
    }
}
