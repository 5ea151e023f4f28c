// Stand-in for the Unity engine (UnityEngine), not the engine itself: time and the host's frame
// step, saved settings, scene loading, input, rendering settings, assets, sound and immediate GUI,
// with only the members that the game's scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float every;
            public Action run;
        }

        static readonly List<Timer> timers = new List<Timer>();
        public static float timeScale = 1f;
        public static float deltaTime;
        // Game time, kept in double so that long runs of short frames add up without drift.
        static double now;

        /// <summary>Runs an action after that much game time, and again every so often when every is above 0.</summary>
        internal static void Later(MonoBehaviour owner, float delay, float every, Action run, string method = null)
        {
            timers.Add(new Timer { owner = owner, method = method, due = now + delay, every = every, run = run });
        }

        /// <summary>Drops the owner's pending calls of that method.</summary>
        internal static void Cancel(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => t.owner == owner && t.method == method);
        }

        /// <summary>
        /// The host's frame of dt real seconds: due timers (a rounding error early counts as due), then
        /// Start where due, then Update.
        /// </summary>
        public static void Frame(float dt)
        {
            deltaTime = dt * timeScale;
            now += deltaTime;
            foreach (var timer in timers.Where(t => t.due <= now + 0.001).OrderBy(t => t.due).ToList())
            {
                // A call cancelled by an earlier one in this frame is gone from the list.
                if (!timers.Remove(timer) || timer.owner != null && !timer.owner)
                    continue;
                if (timer.every > 0f)
                {
                    timer.due += timer.every;
                    timers.Add(timer);
                }
                timer.run();
            }
            var scripts = GameObject.Scripts(GameObject.scene);
            foreach (var script in scripts)
            {
                if (script.isOn && !script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            foreach (var script in scripts)
            {
                if (script.isOn && script.started)
                    script.Call("Update");
            }
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Application
    {
        /// <summary>The host's scene builder, called with the level's name.</summary>
        public static Action<string> levelLoader;
        public static string loadedLevelName;
        public static bool quitRequested;

        public static void LoadLevel(string name)
        {
            foreach (var go in GameObject.scene.Where(go => go.transform.parent == null).ToList())
                Object.Destroy(go);
            loadedLevelName = name;
            levelLoader(name);
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL " + url + " (nothing is opened here)");
        }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public enum KeyCode { Mouse0, Escape }

    public static class Input
    {
        /// <summary>The keys the host holds this frame.</summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static float fogDensity;
        public static Material skybox;
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Font : Object
    {
        public Font(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class GUIText : Behaviour
    {
        public string text;
    }

    public class Collider : Component
    {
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

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static readonly Color black = new Color(0f, 0f, 0f, 1f);

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>An int from min up to max, max excluded.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class GUILayout
    {
        static string clicked;

        /// <summary>The host draws the GUI once: each active script's OnGUI runs, with that button clicked.</summary>
        public static void Draw(string button)
        {
            clicked = button;
            foreach (var script in GameObject.Scripts(GameObject.scene).Where(s => s.isOn))
                script.Call("OnGUI");
            clicked = null;
        }

        public static void Label(string text)
        {
            Console.WriteLine(text);
        }

        public static bool Button(string text)
        {
            Console.WriteLine("[" + text + "]");
            return text == clicked;
        }

        public static void BeginHorizontal() { }

        public static void EndHorizontal() { }
    }
}
