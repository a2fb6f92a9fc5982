// Stand-in for UnityEngine, the Unity 4 engine that hosts Menu; it is not the engine. It keeps the
// scene's GameObjects in a list and draws and plays nothing. Engine does the host's part: it wakes
// the behaviours, steps game time in fixed frames, runs coroutines and feeds clicks. Only the
// members that this project calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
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

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    public static class Random
    {
        internal static System.Random source = new System.Random(1);

        // Uniform on the sphere: z uniform in -1 to 1, and the angle around z uniform.
        public static Vector3 onUnitSphere
        {
            get
            {
                float z = (float)(source.NextDouble() * 2 - 1), angle = (float)(source.NextDouble() * Math.PI * 2);
                float radius = MathF.Sqrt(1 - z * z);
                return new Vector3(radius * MathF.Cos(angle), radius * MathF.Sin(angle), z);
            }
        }
    }

    public static class Time
    {
        // A fixed step of 1/64 s, exact in a float, so every run repeats exactly.
        public static float deltaTime = 1f / 64, time;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool clicked;

        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
    }

    public static class Debug
    {
        // One line on the console, the game time first; the lines are kept in Engine.Log too.
        public static void Log(object message)
        {
            string line = $"[{Time.time,6:0.00}] {message}";
            Engine.Log.Add(line);
            Console.WriteLine(line);
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Debug.Log("Application.LoadLevel " + name);
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }

    // Kept in a file in the working folder, so that a later run finds what an earlier one saved.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static string GetString(string key) => Prefs.TryGetValue(key, out string value) ? value : "";
        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            File.WriteAllLines(path, Prefs.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static void DeleteAll()
        {
            prefs = new Dictionary<string, string>();
            File.Delete(path);
        }
    }

    public class Object
    {
        public string name;

        public static implicit operator bool(Object o) => o != null;

        // Clones a GameObject into the scene.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Objects.Add(clone);
            return clone;
        }

        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        // The stand-in has no parents, so this is the object's own flag.
        public bool activeInHierarchy => activeSelf;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public static GameObject Find(string name) => Engine.Objects.Find(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
        public Animation animation => gameObject.GetComponent<Animation>();

        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class Transform : Component
    {
        public Vector3 position, localEulerAngles;
        public Quaternion rotation;

        // The stand-in has no parents, so the local position is the position.
        public Vector3 localPosition
        {
            get => position;
            set => position = value;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class GUITexture : Component
    {
        public Rect pixelInset;

        // As in the engine: the position is a viewport point, times the screen size, plus the inset.
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class AudioClip : Object
    {
    }

    // Plays nothing: each change and each Play is logged. As in the engine, a new clip stops the
    // source.
    public class AudioSource : Component
    {
        float volumeValue = 1;
        AudioClip clipValue;
        bool loopValue, playing;

        public float volume
        {
            get => volumeValue;
            set => Change(ref volumeValue, value, "volume");
        }

        public AudioClip clip
        {
            get => clipValue;
            set
            {
                if (playing && !Equals(clipValue, value))
                {
                    playing = false;
                    Debug.Log($"{gameObject.name} stops {clipValue}");
                }
                Change(ref clipValue, value, "clip");
            }
        }

        public bool loop
        {
            get => loopValue;
            set => Change(ref loopValue, value, "loop");
        }

        public void Play()
        {
            playing = true;
            Debug.Log($"{gameObject.name} plays {clip}");
        }

        void Change<T>(ref T field, T value, string what)
        {
            if (!Equals(field, value))
            {
                Debug.Log($"{gameObject.name} {what} {value}");
            }
            field = value;
        }
    }

    // Plays nothing: a change of animation is logged.
    public class Animation : Component
    {
        string playing;
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : (states[name] = new AnimationState());

        public void CrossFade(string animation, float fadeLength = 0.3f)
        {
            if (playing != animation)
            {
                Debug.Log($"{gameObject.name} animation {animation}");
            }
            playing = animation;
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // The host's part, which the engine itself plays in a real build.
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();
        public static List<string> Log = new List<string>();
        static List<(IEnumerator routine, float until)> routines = new List<(IEnumerator, float)>();

        // A fresh scene, log and clock.
        public static void Reset()
        {
            Objects.Clear();
            Log.Clear();
            routines.Clear();
            Time.time = 0;
            Random.source = new System.Random(1);
        }

        // Awake then OnEnable for each behaviour of an active object, all of them before any Start.
        public static void Load()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Send(behaviour, "Awake");
                Send(behaviour, "OnEnable");
            }
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)MathF.Round(seconds / Time.deltaTime); frames > 0; frames--)
            {
                Frame();
            }
        }

        // A click at this screen point, in pixels from the bottom left, on the next frame.
        public static void Click(Vector2 position)
        {
            Input.mousePosition = new Vector3(position.x, position.y, 0);
            Input.clicked = true;
            Frame();
            Input.clicked = false;
        }

        // Runs the routine to its next yield. WaitForSeconds resumes it after that much game
        // time, anything else on the next frame.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? Time.deltaTime)));
            }
        }

        static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
                Send(behaviour, "Update");
            }
            // After the Updates, as in the engine, in the order that the waits began.
            List<(IEnumerator routine, float until)> due = routines.FindAll(r => r.until <= Time.time);
            routines.RemoveAll(r => r.until <= Time.time);
            due.ForEach(r => Resume(r.routine));
        }

        static List<MonoBehaviour> Behaviours() => Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Send(MonoBehaviour behaviour, string message) =>
            behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
    }
}
