// Stands in for the Unity engine: the members that the game's scripts call, and the frame loop that the host runs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's engine and runs the frames itself. Each Time.Frame builds any pending
    /// scene, advances time by a fixed deltaTime, calls Start, FixedUpdate, a trigger check and
    /// Update by reflection, then drops destroyed objects that are due.
    /// </summary>
    public class Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<(GameObject, float)> doomed = new List<(GameObject, float)>();

        public static T FindObjectOfType<T>() where T : class
        {
            return Active<T>().FirstOrDefault();
        }

        // The components of type T on the active objects of the scene.
        internal static IEnumerable<T> Active<T>()
        {
            return scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>();
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, Quaternion.identity);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.position = position;
            copy.SetActive(original.activeSelf);
            foreach (var component in original.components)
            {
                copy.components.Add(component.CopyTo(copy));
            }
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0)
        {
            doomed.Add((obj, Time.time + t));
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform = new Transform();
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();

        // A prefab is made with inScene false: it stays out of the scene until it is instantiated.
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            if (inScene)
            {
                scene.Add(this);
            }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return scene.Where(o => o.activeSelf && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour)
            {
                behaviour.started = false;
            }
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Send(string message, params object[] args)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
        }
    }

    public class Transform
    {
        public Vector3 position;

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }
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
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    // A box of the given size (z unused) around its object's position.
    public class Collider2D : Component
    {
        public Vector3 size = new Vector3(1, 1, 0);

        internal bool Touches(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.005f;
        public static float time { get; private set; }

        // The host's part: one frame, in Unity's order.
        public static void Frame()
        {
            SceneManager.Load();
            time += deltaTime;
            var behaviours = Object.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeSelf && !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            // FixedUpdate runs exactly once per frame with the frame's own step, unlike Unity,
            // which runs it at a separate fixed step zero or more times a frame.
            Send(behaviours, "FixedUpdate");
            Physics2D.Check();
            Send(behaviours, "Update");
            foreach (var (obj, when) in Object.doomed.Where(d => d.Item2 <= time))
            {
                Object.scene.Remove(obj);
            }
            Object.doomed.RemoveAll(d => d.Item2 <= time);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--)
            {
                Frame();
            }
        }

        static void Send(List<MonoBehaviour> behaviours, string message)
        {
            foreach (var behaviour in behaviours.Where(b => b.gameObject.activeSelf))
            {
                behaviour.Send(message);
            }
        }
    }

    static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // OnTriggerEnter2D on both objects when two colliders begin to overlap, once until they part.
        internal static void Check()
        {
            var colliders = Object.Active<Collider2D>().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two overlapping active colliders trigger here. Unity also needs a
                    // Rigidbody2D and a trigger flag, and sends stay and exit messages this stub
                    // never sends.
                    if (a.Touches(b) && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Enter(a, b);
                        Enter(b, a);
                    }
                }
            }
            touching = now;
        }

        static void Enter(Collider2D self, Collider2D other)
        {
            foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>())
            {
                behaviour.Send("OnTriggerEnter2D", other);
            }
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static float Range(float a, float b)
        {
            return a + (float)random.NextDouble() * (b - a);
        }

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Input
    {
        public static HashSet<string> held = new HashSet<string>();

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    // Kept as key=value lines in a file of the working folder, so they outlive the run.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Read().TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value.ToString();
            // The file is rewritten on every SetInt, whereas Unity stores prefs per platform and
            // writes them on Save or at quit.
            File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }
}
