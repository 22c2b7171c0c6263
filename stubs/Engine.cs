// Stand-in for the engine's own part: what the start program and the tests drive in place of the
// engine's player loop and scene files. Levels are built by the host's builders, one per index.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The host's builder of each level, by the index that LoadLevel takes.</summary>
        public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action>();

        /// <summary>The keys held in the next frame.</summary>
        public static readonly HashSet<string> Keys = new HashSet<string>();

        /// <summary>The text of the button clicked in the next frame.</summary>
        public static string Click;

        /// <summary>What the last frame's OnGUI wrote: labels, and buttons as [text], a line each.</summary>
        public static string Gui = "";

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly StringBuilder gui = new StringBuilder();
        internal static int? pending;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>An object that is not live (not updated, collided or found) until Instantiate copies it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>Every object not kept by DontDestroyOnLoad goes, with the GUI text, the level is built, then its scripts wake.</summary>
        public static void Load(int level)
        {
            objects.RemoveAll(g => !g.kept);
            Gui = "";
            if (Levels.TryGetValue(level, out var build))
                build();
            Wake();
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            Wake();
            foreach (var s in Scripts().Where(s => !s.started))
            {
                s.started = true;
                Send(s, "Start");
            }
            foreach (var s in Scripts())
                if (s.started && !s.gameObject.destroyed)
                    Send(s, "Update");
            foreach (var g in Live())
                if (g.rigidbody is Rigidbody body)
                    g.transform.position += body.velocity * Time.deltaTime;
            Touch();
            gui.Clear();
            foreach (var s in Scripts())
                if (s.started)
                    Send(s, "OnGUI");
            Gui = gui.ToString();
            objects.RemoveAll(g => g.destroyed);
            Input.before = new HashSet<string>(Keys);
            Click = null;
            if (pending is int level)
            {
                pending = null;
                Load(level);
            }
        }

        /// <summary>Starts again with no objects, levels, keys or loaded PlayerPrefs, at time 0.</summary>
        public static void Reset()
        {
            objects.Clear();
            Levels.Clear();
            Keys.Clear();
            Input.before.Clear();
            touching.Clear();
            Click = null;
            Gui = "";
            pending = null;
            Time.time = 0;
            PlayerPrefs.values = null;
        }

        static List<GameObject> Live() => objects.Where(g => !g.destroyed).ToList();

        static List<MonoBehaviour> Scripts() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Wake()
        {
            foreach (var s in Scripts().Where(s => !s.awoken))
            {
                s.awoken = true;
                Send(s, "Awake");
            }
        }

        /// <summary>OnTriggerEnter to every script on both of two objects whose colliders begin to overlap.</summary>
        static void Touch()
        {
            var colliders = Live().Select(g => (Collider)g.GetComponent(typeof(Collider))).Where(c => c != null).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)) || a.gameObject.destroyed || b.gameObject.destroyed)
                        continue;
                    foreach (var s in a.gameObject.components.Concat(b.gameObject.components).OfType<MonoBehaviour>().ToList())
                        Send(s, "OnTriggerEnter", s.gameObject == a.gameObject ? b : a);
                }
            touching = now;
        }

        /// <summary>Calls the message by name, as the engine does; a script's exception is written out and the frame goes on.</summary>
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            try
            {
                script.GetType().GetMethod(message)?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
