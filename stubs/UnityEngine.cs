// Stand-in for the Unity engine, headless: only the members that the scripts call, and the frame
// loop that the host (example/Program.cs) drives. Written from the scripts' calls, not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 back { get { return new Vector3(0, 0, -1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    // Plain: a rotation is kept as its Euler angles.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion { eulerAngles = Vector3.Lerp(a.eulerAngles, b.eulerAngles, t) };
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped in this stub; Unity's RangeAttribute keeps them in its min and
        /// max fields.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed in this stub: deltaTime is always 0.02 and time grows only as Engine.Frame adds
        /// it, while Unity measures each real frame.
        /// </summary>
        public static float time, deltaTime = .02f;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown;   // set by the host for one frame
        /// <summary>
        /// Only button 0 can report a press here; Unity also reports the right and middle buttons,
        /// 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800x480 screen in this stub, where Unity reports the real display size.
        /// </summary>
        public static int width = 800, height = 480, sleepTimeout;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static string file = "playerprefs.txt";
        static Dictionary<string, string> prefs;

        public static void Open(string path) { file = path; prefs = null; }

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(kv => kv[0], kv => kv[1]) : new Dictionary<string, string>();
                return prefs;
            }
        }

        public static int GetInt(string key) { string value; return Prefs.TryGetValue(key, out value) ? int.Parse(value) : 0; }
        public static string GetString(string key, string defaultValue = "") { string value; return Prefs.TryGetValue(key, out value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        /// <summary>
        /// Every set rewrites the whole file at once in this stub, while Unity writes preferences
        /// to disk on Save or when the application quits.
        /// </summary>
        public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
        public static void Save() { File.WriteAllLines(file, Prefs.Select(kv => kv.Key + "\t" + kv.Value)); }
    }

    public static class Application
    {
        public static Action<string> sceneBuilder;   // the host's: lays out a scene's objects
        internal static string levelToLoad;
        /// <summary>
        /// Only prints the address in this stub, where Unity hands it to the platform to open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void LoadLevel(string name) { levelToLoad = name; }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WWW
    {
        readonly Task<HttpResponseMessage> request;
        public string text = "", error;

        public WWW(string url) { request = new HttpClient().GetAsync(url); }

        // A download ends in the frame after it was asked for: the frame waits for the answer.
        internal void Finish()
        {
            try
            {
                HttpResponseMessage response = request.Result;
                text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (AggregateException e) { error = e.InnerException.Message; }
        }
    }

    public class GameObject
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public readonly Transform transform;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public void SetActive(bool value) { active = value; }
        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake and OnEnable wait for the next Engine.Frame in this stub, while Unity runs
            // them inside AddComponent on an active object.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) { return scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public GUITexture guiTexture { get { return gameObject.guiTexture; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        /// <summary>
        /// position is a plain field in this stub, so moving a parent leaves its children where
        /// they are, unlike Unity.
        /// </summary>
        public Transform parent;
        public void Rotate(Vector3 eulerAngles) { rotation.eulerAngles += eulerAngles; }
    }

    public class GUIElement : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class GUITexture : GUIElement
    {
        public Rect pixelInset;
        public Rect GetScreenRect()
        {
            return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public int fontSize;
        public Vector2 pixelOffset;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Camera : Behaviour { }

    public class AudioClip
    {
        public string name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        internal object Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke(this, null);
        }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Action call = null;
            call = () =>
            {
                Send(methodName);
                if (repeatRate > 0) Engine.After(repeatRate, call);
            };
            Engine.After(time, call);
        }

        public void StartCoroutine(string methodName) { Step((IEnumerator)Send(methodName)); }

        void Step(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            WWW download = routine.Current as WWW;
            Engine.After(wait != null ? wait.seconds : 0, () =>
            {
                if (download != null) download.Finish();
                Step(routine);
            });
        }
    }

    // The frame loop, as the host calls it.
    public static class Engine
    {
        static readonly List<KeyValuePair<Func<bool>, Action>> timers = new List<KeyValuePair<Func<bool>, Action>>();

        // Runs the call on the first later frame at least that many seconds on.
        internal static void After(float seconds, Action call)
        {
            float start = Time.time, due = start + seconds - 1e-4f;
            timers.Add(new KeyValuePair<Func<bool>, Action>(() => Time.time > start && Time.time >= due, call));
        }

        static List<MonoBehaviour> Behaviours()
        {
            return GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Send("Awake");
                b.Send("OnEnable");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled))
                b.Send("Update");
            foreach (var timer in timers.Where(t => t.Key()).ToList())
            {
                timers.Remove(timer);
                timer.Value();
            }
            Input.mouseDown = false;
            if (Application.levelToLoad != null) LoadScene(Application.levelToLoad);
        }

        public static void LoadScene(string name)
        {
            Application.levelToLoad = null;
            foreach (MonoBehaviour b in GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.awoken))
                b.Send("OnDisable");
            GameObject.scene.Clear();
            timers.Clear();
            Application.sceneBuilder(name);
        }
    }
}
