// Stand-in for the Unity engine (UnityEngine), which is not rebuilt: only the members that the
// game's scripts call, and a player loop that the host (the example) drives frame by frame.
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z);

    public record struct Ray(Vector3 origin, Vector3 direction);

    public struct RaycastHit { public Collider collider; }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new(1, 1, 1, 1);
        public static Color gray => new(.5f, .5f, .5f, 1);
        public override string ToString() => this == white ? "white" : this == gray ? "gray" : $"({r}, {g}, {b}, {a})";
    }

    public enum KeyCode { Escape }

    public class GameObject
    {
        readonly List<Component> components = new();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            PlayerLoop.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>();
        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
        public Transform FindChild(string name) => PlayerLoop.objects.FirstOrDefault(g => g.transform.parent == this && g.name == name)?.transform;
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour { internal bool started; }

    public class Collider : Component { public bool enabled = true; }

    public class BoxCollider : Collider { public Vector3 size = new(1, 1, 1); }

    public class SpriteRenderer : Component { public Color color = Color.white; }

    public class TextMesh : Component { public string text = ""; }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public static Camera main => PlayerLoop.objects.FirstOrDefault(g => g.tag == "MainCamera")?.GetComponent<Camera>();
        /// <summary>
        /// Takes the screen point as a world x and y and ignores field of view; Unity projects
        /// pixel coordinates through the camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 point) => new(point with { z = transform.position.z }, new Vector3(0, 0, 1));
    }

    public static class Physics
    {
        // The nearest enabled box, on a shown object in front of the ray, that holds the ray's x and y.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            // Checks only BoxColliders, unrotated and unscaled, as if every ray pointed along +z;
            // Unity tests all colliders along the ray's real direction.
            hit = new RaycastHit
            {
                collider = PlayerLoop.objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<BoxCollider>())
                    .Where(b => b != null && b.enabled && b.transform.position.z >= ray.origin.z
                        && Math.Abs(b.transform.position.x - ray.origin.x) <= b.size.x / 2
                        && Math.Abs(b.transform.position.y - ray.origin.y) <= b.size.y / 2)
                    .OrderBy(b => b.transform.position.z).FirstOrDefault()
            };
            return hit.collider != null;
        }
    }

    public static class Input
    {
        // Set by the host for one frame.
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseUp, escape;
        public static bool GetMouseButtonDown(int button) => mouseDown && button == 0;
        public static bool GetMouseButtonUp(int button) => mouseUp && button == 0;
        public static bool GetKeyDown(KeyCode key) => escape && key == KeyCode.Escape;
    }

    public static class Time { public static float deltaTime; }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }
        // As in the engine, the level changes at the start of the next frame.
        public static void LoadLevel(string name) => loadedLevelName = PlayerLoop.pending = name;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        /// <summary>
        /// Kept in memory only, whereas Unity saves preferences so that they survive a restart.
        /// </summary>
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    // The engine's player loop, driven by the host: one call a frame.
    public static class PlayerLoop
    {
        public static readonly List<GameObject> objects = new();
        public static Action<string> layout;
        public static string pending;

        public static void Frame(float deltaTime)
        {
            if (pending != null)
            {
                objects.Clear();
                var name = pending;
                pending = null;
                layout(name);
            }
            Time.deltaTime = deltaTime;
            var behaviours = objects.SelectMany(g => g.behaviours).ToList();
            // Calls Start on behaviours of hidden or disabled objects too; Unity waits until they
            // are active and enabled.
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                Call(b, "Update");
            Input.mouseDown = Input.mouseUp = Input.escape = false;
        }

        static void Call(MonoBehaviour b, string method) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(b, null);
    }
}
