// Stand-in for the Unity engine's player (not Unity API): what the host program, example/ or a
// test, calls to register scene builders by build index, give input and step frames. Each frame:
// Start for new behaviours, Update, due Invokes and coroutines, physics and animation, one OnGUI
// pass, due Destroys, then a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        /// <summary>What the scripts and the engine logged, in order.</summary>
        public static List<string> log = new List<string>();
        /// <summary>What the last OnGUI pass drew, one line a call.</summary>
        public static List<string> gui = new List<string>();
        public static bool quit;
        public static double time;
        internal static int frame;
        internal static int pendingLevel = -1;
        internal static List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static List<Vector2> touches = new List<Vector2>();
        internal static bool tapped;
        internal static Vector2? tap;
        static HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        static List<Finger> fingers = new List<Finger>();
        static List<Timer> timers = new List<Timer>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        class Finger { public Vector2 position; public int frames; public bool began = true; }

        class Timer { public MonoBehaviour owner; public string method; public IEnumerator routine; public double due; public float repeat; public int frame; }

        /// <summary>A template outside the scene, for Instantiate.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        /// <summary>Clears the scene and runs the builder of that build index.</summary>
        public static void Load(int index)
        {
            if (!scenes.TryGetValue(index, out var build))
            {
                Debug.LogError("Level " + index + " couldn't be loaded: no scene has that build index");
                return;
            }
            foreach (var o in objects.ToList())
                Kill(o);
            timers.Clear();
            destroys.Clear();
            Application.loadedLevel = index;
            Log("loaded scene " + index);
            build();
        }

        public static void Key(KeyCode key) { nextKeys.Add(key); }

        /// <summary>A finger held at x, y (pixels from the bottom-left) for the frames of that many seconds, one at least.</summary>
        public static void Touch(float x, float y, float seconds)
        {
            fingers.Add(new Finger { position = new Vector2(x, y), frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)) });
        }

        /// <summary>A tap at GUI point x, y (pixels from the top-left) in the next frame.</summary>
        public static void Tap(float x, float y) { Touch(x, Screen.height - y, 0); }

        /// <summary>Runs the frames of that many seconds, one at least, unless the program quits.</summary>
        public static void Wait(float seconds)
        {
            var frames = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime));
            for (var i = 0; i < frames && !quit; i++)
                Frame();
        }

        public static void Frame()
        {
            keys = nextKeys;
            nextKeys = new HashSet<KeyCode>();
            touches = fingers.Select(f => f.position).ToList();
            var began = fingers.Find(f => f.began);
            tapped = began != null;
            tap = tapped ? new Vector2(began.position.x, Screen.height - began.position.y) : null;
            fingers.ForEach(f => f.began = false);

            var behaviours = Live<MonoBehaviour>();
            foreach (var b in behaviours.Where(b => !b.started))
                if (b && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var b in behaviours)
                if (b && b.enabled && b.started && b.gameObject.activeInHierarchy)
                    Send(b, "Update");
            RunTimers();
            foreach (var a in Live<Animation>())
                a.Step(Time.deltaTime);
            Physics.Step();
            gui.Clear();
            foreach (var b in Live<MonoBehaviour>())
                if (b.started)
                    Send(b, "OnGUI");
            foreach (var d in destroys.Where(d => d.due <= time + 1e-9).ToList())
            {
                destroys.Remove(d);
                Kill(d.obj);
            }
            if (pendingLevel >= 0)
            {
                var level = pendingLevel;
                pendingLevel = -1;
                Load(level);
            }
            time += 0.02;
            frame++;
            fingers.ForEach(f => f.frames--);
            fingers.RemoveAll(f => f.frames <= 0);
        }

        internal static List<T> Live<T>() where T : Component
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>())
                .Where(c => !(c is Behaviour b) || b.enabled).ToList();
        }

        internal static void Log(string line) { log.Add(line); }

        internal static void Schedule(MonoBehaviour owner, string method, IEnumerator routine, double delay, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, routine = routine, due = time + delay, repeat = repeat, frame = frame });
        }

        internal static bool Invoking(MonoBehaviour owner, string method) { return timers.Any(t => t.owner == owner && t.method == method); }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                Schedule(owner, null, routine, routine.Current is WaitForSeconds w ? w.seconds : 0, -1);
        }

        static void RunTimers()
        {
            var due = timers.Where(t => t.due <= time + 1e-9 && (t.routine == null || t.frame < frame)).OrderBy(t => t.due).ToList();
            var run = new HashSet<Timer>(due);
            timers.RemoveAll(run.Contains);
            foreach (var t in due)
            {
                if (!t.owner)
                    continue;
                if (t.routine != null)
                {
                    Resume(t.owner, t.routine);
                    continue;
                }
                Send(t.owner, t.method);
                if (t.repeat >= 0)
                    Schedule(t.owner, t.method, null, t.repeat, t.repeat);
            }
        }

        /// <summary>Calls the message of that name on the script, if its type has one.</summary>
        internal static void Send(MonoBehaviour target, string message, params object[] args)
        {
            var key = (target.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                var inner = e.InnerException;
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + " " + inner.StackTrace?.Split('\n')[0].Trim());
            }
        }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component c)
                c.gameObject.components.Remove(c);
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList())
                    Kill(child.gameObject);
                foreach (var component in g.components)
                    component.destroyed = true;
                g.transform.parent = null;
                objects.Remove(g);
            }
        }
    }
}
