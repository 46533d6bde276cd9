// Stand-in for the Unity engine (not to be had here): the engine types the game's scripts use, and the
// loop Unity would run (scenes, Awake/Start/Update, coroutines, time, mouse), driven by the host in example/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // um objeto destruído vale null e false, como no Unity
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Destroys at once, children and components included. Unity waits until the end of the
        /// current frame, so there, code later in the same frame still sees the object.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) Destroy(child.gameObject);
                g.transform.SetParent(null);
                g.components.ForEach(c => c.destroyed = true);
                Engine.objects.Remove(g);
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        /// <summary>
        /// Takes only a GameObject; any other Object fails the cast. Unity also accepts a component
        /// and keeps its GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        /// <summary>
        /// Copies only the original's own components, field by field, leaving their references
        /// unchanged, and ignores rotation. Unity also clones the children and points references
        /// inside the copy at the copied objects.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var from = ((Component)(Object)original).gameObject;
            var copy = new GameObject(from.name + "(Clone)");
            copy.transform.position = position;
            foreach (var c in from.components) copy.Add((Component)c.MemberwiseClone());
            return (T)(Object)copy.components[from.components.IndexOf((Component)(Object)original)];
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new();
        internal bool kept;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only sets the flag, so Awake and Start of a newly activated object wait for the next
        /// Frame. Unity calls Awake and OnEnable, or OnDisable, inside SetActive.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal List<Transform> children = new();
        public Transform parent { get; private set; }

        /// <summary>
        /// worldPositionStays is ignored, and positions are world positions that never follow a
        /// parent's move, unlike Unity's hierarchy.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    // O que o Unity roda em volta do jogo: as cenas que o host monta, um frame por vez
    public static class Engine
    {
        internal static List<GameObject> objects = new();
        internal static string active = "", next;
        static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new();
        public static Dictionary<string, Action> scenes = new();
        public static IEnumerable<GameObject> Objects => objects.Where(g => g.activeInHierarchy).ToList();

        public static void Frame(float delta)
        {
            Time.deltaTime = delta;
            if (next != null)
            {
                foreach (var g in objects.Where(g => !g.kept && g.transform.parent == null).ToList()) Object.Destroy(g);
                active = next;
                next = null;
                scenes[active]();
            }
            Call("Awake", b => !b.awoken && (b.awoken = true));
            Call("Start", b => b.awoken && !b.started && (b.started = true));
            Call("Update", b => b.started);
            foreach (var r in routines.ToList())
            {
                if (Time.time < r.wake) continue;
                routines.Remove(r);
                if (r.owner) Resume(r.owner, r.routine);
            }
            Time.time += delta;
            Input.down = Input.up = false;
        }

        static void Call(string method, Func<MonoBehaviour, bool> due)
        {
            foreach (var b in objects.ToList().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                if (b && b.gameObject.activeInHierarchy && due(b))
                    b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
            }
        }

        /// <summary>
        /// Only WaitForSeconds delays a routine; any other yielded value, a nested coroutine
        /// included, counts as no wait. A yield null made in Start or Update therefore resumes
        /// within that same frame. A routine also keeps running while its object is inactive. Unity
        /// waits a frame, waits for nested coroutines, and stops them on deactivation.
        /// </summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        // o ponteiro do host: pressionar e soltar valem por um frame
        public static void Pointer(float x, float y, bool down = false, bool up = false)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.down = down;
            Input.up = up;
        }

        // um prefab não vive na cena: só as cópias de Instantiate
        public static void Prefab(GameObject g) => objects.Remove(g);

        public static void Reset()
        {
            objects.ToList().ForEach(Object.Destroy);
            routines.Clear();
            active = "";
            next = null;
            Time.time = 0;
        }
    }

    public record struct Vector3(float x, float y, float z)
    {
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public record struct Color(float r, float g, float b, float a = 1)
    {
        public static Color white = new(1, 1, 1), yellow = new(1, 0.92f, 0.016f), gray = new(0.5f, 0.5f, 0.5f), red = new(1, 0, 0);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
    }

    public static class Random
    {
        static System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Input
    {
        internal static bool down, up;
        public static Vector3 mousePosition;
        public static bool GetMouseButtonDown(int button) => down;
        public static bool GetMouseButtonUp(int button) => up;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("[browser] " + url);
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() => Console.WriteLine("[audio] " + clip?.name);
    }

    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new();

        public class ButtonClickedEvent
        {
            List<Action> listeners = new();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() => listeners.ToList().ForEach(call => call());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.next = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.active };
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_InputField : UnityEngine.Component
    {
        /// <summary>
        /// A plain field: setting it raises no onValueChanged, which TextMesh Pro's input field
        /// does.
        /// </summary>
        public string text = "";
    }
}
