// Stand-in for the part of the UnityEngine library that the scripts in src/ call, written from
// those calls. It is not the engine: Engine.cs runs the frames, and nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Components get no name here, so their name stays null. In Unity, a component's name is
        /// its GameObject's name.
        /// </summary>
        public string name;

        /// <summary>
        /// A live copy of a GameObject and its components, placed at position. References inside
        /// the original to itself, its transform or its components point at the copy.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only GameObjects can be copied here, because any other Object fails this cast. Unity
            // also instantiates components.
            var source = (GameObject)original;
            var copy = new GameObject(source.name);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            var map = new Dictionary<object, object> { [source] = copy, [source.transform] = copy.transform };
            foreach (var c in source.components.Skip(1))
            {
                var clone = c.CopyTo(copy);
                map[c] = clone;
                copy.components.Add(clone);
            }
            foreach (var c in copy.components.Skip(1))
                foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out var to))
                        f.SetValue(c, to);
            return copy;
        }

        /// <summary>No longer updated, collided or found; removed at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // Destroying a component does nothing in this stub, while Unity removes that
            // component.
            if (obj is GameObject g)
                g.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            ((GameObject)obj).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, kept;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            AddComponent<Transform>();
            if (live)
                Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public Rigidbody rigidbody => (Rigidbody)GetComponent(typeof(Rigidbody));

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => !g.destroyed && g.name == name);

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { go = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject => go;

        public Transform transform => go.transform;

        public Component GetComponent(Type type) => go.GetComponent(type);

        internal Component CopyTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.go = owner;
            if (c is MonoBehaviour m)
                m.awoken = m.started = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>There is no hierarchy: the same as position.</summary>
        public Vector3 localPosition { get => position; set => position = value; }

        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }

        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        public void Rotate(float x, float y, float z) => rotation *= Quaternion.Euler(x, y, z);
    }

    /// <summary>A sphere: two colliders touch when their centres are nearer than their radii added.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    /// <summary>The engine moves a body by its velocity each frame; no gravity, no collision response.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// The force is added straight to velocity, with no mass or time step. Unity's default
        /// ForceMode.Force scales the force by both.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force;
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Degrees about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z) => Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);

        public static Quaternion LookRotation(Vector3 forward)
        {
            double toDegrees = 180 / Math.PI;
            double pitch = -Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z));
            return Euler((float)(pitch * toDegrees), (float)(Math.Atan2(forward.x, forward.z) * toDegrees), 0);
        }

        static Quaternion Axis(Vector3 axis, float degrees)
        {
            double half = degrees * Math.PI / 360;
            var s = (float)Math.Sin(half);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z);
            var t = Vector3.Cross(u, v) * 2;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 800 by 600, whereas Unity reports the real screen size.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed 0.1 seconds, whereas Unity measures each frame's real
        /// duration.
        /// </summary>
        public static float deltaTime => 0.1f;
        public static float time { get; internal set; }
    }

    public static class Input
    {
        internal static HashSet<string> before = new HashSet<string>();

        public static bool GetKey(string name) => Engine.Keys.Contains(name);

        /// <summary>Held this frame and not the frame before.</summary>
        public static bool GetKeyDown(string name) => GetKey(name) && !before.Contains(name);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is left out.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pending = index;
    }

    public static class GUI
    {
        /// <summary>
        /// The rect is ignored and nothing is drawn. Unity places and draws labels and buttons at
        /// the rect.
        /// </summary>
        public static void Label(Rect position, string text) => Engine.gui.AppendLine(text);

        /// <summary>True in the frame in which the host clicks the button with this text.</summary>
        public static bool Button(Rect position, string text)
        {
            Engine.gui.AppendLine("[" + text + "]");
            return text == Engine.Click;
        }
    }

    /// <summary>Kept in a file in the working folder, read at the first use and written by Save.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        internal static Dictionary<string, float> values;

        static Dictionary<string, float> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => float.Parse(p[1], CultureInfo.InvariantCulture))
            : new Dictionary<string, float>();

        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetFloat(string key, float value) => Values[key] = value;

        public static void DeleteKey(string key) => Values.Remove(key);

        public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
    }
}
