// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which can't be had here: only what the
// game's scripts, the example host and the tests call. Nothing is drawn or heard: lights, images and
// sounds keep their state for the host to print, and time is a clock that the host moves on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        bool destroyed;

        // The object leaves the scene and can't be touched again.
        public static void Destroy(Object o) {
            // Unity defers destruction to the end of the frame; here it is at once, and a
            // destroyed component stays on its object.
            o.destroyed = true;
            GameObject.scene.Remove(o as GameObject);
        }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
    }

    public class GameObject : Object {
        internal static List<GameObject> scene = new List<GameObject>();
        List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool active = true;
        public Transform transform;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// An undefined tag gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(o => o.active && o.tag == tag);

        // Calls the method, private ones too, on every component that has it.
        public void SendMessage(string methodName, object value = null) {
            foreach (var c in components.ToList()) {
                var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public string tag => gameObject.tag;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component {
        public Vector3 position;
    }

    public class Collider : Component { }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        public void StartCoroutine(IEnumerator routine) => Time.Resume(routine);
    }

    public class Light : Behaviour {
        public Color color;
        public float intensity;
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    // There is no sound device: Play only marks the source as playing.
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f) {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public override string ToString() => FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
    }

    public struct Vector3 {
        public float x, y, z;
    }

    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // The simulated clock: Advance moves it on, resuming every coroutine whose wait has run out, in time order.
    public static class Time {
        static float time;
        static List<(float due, long order, IEnumerator routine)> waiting = new();
        static long started;

        internal static void Resume(IEnumerator routine) {
            // Only a WaitForSeconds yield is resumed; any other yield drops the routine, which
            // Unity would resume on a later frame.
            if (routine.MoveNext() && routine.Current is WaitForSeconds w)
                waiting.Add((time + w.seconds, started++, routine));
        }

        public static void Advance(float seconds) {
            float end = time + seconds;
            while (waiting.Count > 0 && waiting.MinBy(w => (w.due, w.order)) is var next && next.due <= end) {
                waiting.Remove(next);
                time = next.due;
                Resume(next.routine);
            }
            time = end;
        }

        internal static void Stop() => waiting.Clear();
    }

    // Kept in a file beside the program, so that its next run sees what this one saved.
    public static class PlayerPrefs {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");

        static Dictionary<string, string> Read() => File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static void Write(string key, IFormattable value) {
            var all = Read();
            all[key] = value.ToString(null, CultureInfo.InvariantCulture);
            File.WriteAllLines(file, all.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key) => int.TryParse(Read().GetValueOrDefault(key), out var i) ? i : 0;
        public static void SetInt(string key, int value) => Write(key, value);
        public static float GetFloat(string key, float defaultValue) =>
            float.TryParse(Read().GetValueOrDefault(key), CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
        public static void SetFloat(string key, float value) => Write(key, value);
        public static void DeleteAll() => File.Delete(file);
    }

    public static class Random {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        // The upper bound is left out: Range(1, 7) gives 1 to 6.
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Application {
        public static string loadedLevelName;

        // The level before is unloaded with its coroutines; the host builds the one named.
        public static void LoadLevel(string name) {
            GameObject.scene.Clear();
            Time.Stop();
            loadedLevelName = name;
        }
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text;
    }

    public class Image : Behaviour {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }
}
