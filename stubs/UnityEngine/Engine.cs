// Stand-in for the Unity engine's services: Time, Input, Physics2D and colliders, Camera, Screen, renderers, audio, PlayerPrefs, Application, Resources, scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;

        /// <summary>Runs one frame of the player loop, deltaTime seconds long before timeScale.</summary>
        public static void Step(float deltaTime) => Player.Step(deltaTime);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }
    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly Queue<(Touch[] changes, GameObject ui)> pending = new Queue<(Touch[], GameObject)>();
        static readonly Queue<KeyCode> keys = new Queue<KeyCode>();
        static KeyCode keyDown;
        static GameObject mouseTarget;
        static Vector2 lastPosition;

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        public static Vector3 mousePosition => touches.Count > 0 ? touches[0].position : lastPosition;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;

        /// <summary>Queues the touches that change in one coming frame: a finger that begins, moves or ends.</summary>
        public static void Feed(params Touch[] changes) => pending.Enqueue((changes, null));

        /// <summary>Queues a finger that begins on a UI element, at its screen position.</summary>
        public static void PressUI(GameObject element)
            => pending.Enqueue((new[] { new Touch { fingerId = 0, position = element.transform.position, phase = TouchPhase.Began } }, element));

        public static void PressKey(KeyCode key) => keys.Enqueue(key);

        /// <summary>True while queued input waits for a frame.</summary>
        public static bool Busy => pending.Count > 0 || keys.Count > 0;

        internal static void Clear()
        {
            touches.Clear();
            pending.Clear();
            keys.Clear();
            mouseTarget = null;
        }

        internal static void BeginFrame()
        {
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
            for (int i = 0; i < touches.Count; i++) touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = TouchPhase.Stationary };
            keyDown = keys.Count > 0 ? keys.Dequeue() : KeyCode.None;
            if (pending.Count == 0) return;
            var (changes, ui) = pending.Dequeue();
            foreach (var c in changes)
            {
                int i = touches.FindIndex(t => t.fingerId == c.fingerId);
                if (i >= 0) touches[i] = c; else if (c.phase == TouchPhase.Began) touches.Add(c);
            }
            touches.Sort((a, b) => a.fingerId.CompareTo(b.fingerId));
            if (touches.Count == 0) return;
            Touch first = touches[0];
            lastPosition = first.position;
            var events = EventSystems.EventSystem.current;
            if (events == null) return;
            if (ui != null) events.Press(ui);
            else if (first.phase == TouchPhase.Began) events.Deselect();
            else if (first.phase == TouchPhase.Moved) events.Drag();
            else if (first.phase == TouchPhase.Ended) events.Release();
        }

        internal static void SendMouseMessages()
        {
            if (touches.Count == 0) return;
            Touch first = touches[0];
            var events = EventSystems.EventSystem.current;
            if (first.phase == TouchPhase.Began)
            {
                mouseTarget = null;
                if (events != null && events.IsPointerOverGameObject()) return;
                var cam = Camera.main;
                if (cam == null) return;
                mouseTarget = Physics2D.Under(cam.ScreenToWorldPoint(first.position))?.gameObject;
                if (mouseTarget != null) Player.SendToObject(mouseTarget, "OnMouseDown");
            }
            else if (mouseTarget != null)
            {
                Player.SendToObject(mouseTarget, first.phase == TouchPhase.Ended ? "OnMouseUp" : "OnMouseDrag");
                if (first.phase == TouchPhase.Ended) mouseTarget = null;
            }
        }

        internal static void EndFrame()
        {
            if (touches.Count > 0 && touches[0].phase == TouchPhase.Ended) EventSystems.EventSystem.current?.EndPress();
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>The box's width and height in world units, centred on the object.</summary>
        public Vector2 size = new Vector2(1, 1);

        internal bool Live => enabled_ && !destroyed && gameObject.activeInHierarchy && !gameObject.IsTemplate;
        internal float MinX => transform.position.x - size.x / 2;
        internal float MaxX => transform.position.x + size.x / 2;
        internal float MinY => transform.position.y - size.y / 2;
        internal float MaxY => transform.position.y + size.y / 2;
    }

    public class BoxCollider2D : Collider2D { }
    /// <summary>
    /// A polygon collider here is the same axis-aligned box as BoxCollider2D, unlike Unity, where
    /// its shape comes from its points.
    /// </summary>
    public class PolygonCollider2D : Collider2D { }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider == null ? null : collider.transform;
    }

    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        /// <summary>
        /// An unknown name is added as a new layer and its new index returned, unlike Unity, which
        /// returns -1 for a name with no layer.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            if (i >= 0) return i;
            names.Add(layerName);
            return names.Count - 1;
        }
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
            => RaycastAll(origin, direction, distance).FirstOrDefault();

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            int ignore = LayerMask.NameToLayer("Ignore Raycast");
            var hits = new List<(float at, Collider2D c)>();
            foreach (var c in Player.colliders.Where(c => c.Live && c.gameObject.layer != ignore))
            {
                float? at = Enter(c, origin, direction * distance);
                if (at.HasValue) hits.Add((at.Value, c));
            }
            return hits.OrderBy(h => h.at).ThenBy(h => h.c.transform.position.z)
                .Select(h => new RaycastHit2D { collider = h.c }).ToArray();
        }

        static float? Enter(Collider2D c, Vector2 o, Vector2 d)
        {
            float t0 = 0, t1 = 1;
            if (!Slab(o.x, d.x, c.MinX, c.MaxX, ref t0, ref t1) || !Slab(o.y, d.y, c.MinY, c.MaxY, ref t0, ref t1)) return null;
            return t0;
        }

        static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
        {
            if (d == 0) return o >= min && o <= max;
            float a = (min - o) / d, b = (max - o) / d;
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
            return t0 <= t1;
        }

        internal static Collider2D Under(Vector2 point)
        {
            int ignore = LayerMask.NameToLayer("Ignore Raycast");
            return Player.colliders.Where(c => c.Live && c.gameObject.layer != ignore && Enter(c, point, new Vector2(0, 0)).HasValue)
                .OrderBy(c => c.transform.position.z).ThenByDescending(c => c.serial).FirstOrDefault();
        }

        static bool Overlap((Vector2 centre, Vector2 half) a, (Vector2 centre, Vector2 half) b)
            => Math.Abs(a.centre.x - b.centre.x) < a.half.x + b.half.x && Math.Abs(a.centre.y - b.centre.y) < a.half.y + b.half.y;

        /// <summary>
        /// Trigger messages go to any trigger whose box overlaps another collider, unlike Unity,
        /// which also needs a Rigidbody2D on one of the two.
        /// </summary>
        internal static void Step()
        {
            var live = Player.colliders.Where(c => c.Live).ToList();
            var box = live.ToDictionary(c => c, c => ((Vector2)c.transform.position, c.size / 2));
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var t in live.Where(c => c.isTrigger))
                foreach (var o in live)
                {
                    if (o.gameObject == (object)t.gameObject || (o.isTrigger && o.serial < t.serial) || !Overlap(box[t], box[o])) continue;
                    now.Add(t.serial < o.serial ? (t, o) : (o, t));
                }
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
            {
                touching.Remove((a, b));
                if (!a.destroyed) Player.SendToObject(a.gameObject, "OnTriggerExit2D", b);
                if (!b.destroyed) Player.SendToObject(b.gameObject, "OnTriggerExit2D", a);
            }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                touching.Add((a, b));
                if (a.Live && b.Live) Player.SendToObject(a.gameObject, "OnTriggerEnter2D", b);
                if (a.Live && b.Live) Player.SendToObject(b.gameObject, "OnTriggerEnter2D", a);
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 1280 by 720 in this stub, unlike Unity, which reports the actual
        /// screen or window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 3f;

        public static Camera main => Player.objects
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy && !g.IsTemplate)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float UnitsPerPixel => 2f * orthographicSize / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Canvas : Behaviour
    {
        public float scaleFactor = 1f;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
    }

    public class Sprite : Object { }
    public class AnimationClip : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class MeshRenderer : Renderer { }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        /// <summary>
        /// Play does nothing here, unlike Unity, which plays the component's default clip.
        /// </summary>
        public void Play() { }
    }

    public class Animator : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool loop;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Play makes no sound here, unlike Unity, which plays the clip.
        /// </summary>
        public void Play() { }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != File)
                {
                    loadedFrom = File;
                    values = System.IO.File.Exists(File)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : string.Empty;
        public static void SetInt(string key, int value) => Set(key, value.ToString());
        public static void SetString(string key, string value) => Set(key, value);

        /// <summary>
        /// Each set writes the whole file at once, unlike Unity, which keeps changes in memory
        /// until Save is called or the application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Values));
        }
    }

    public enum NetworkReachability { NotReachable }

    public static class Application
    {
        /// <summary>The data folder; the host sets it. It ends with a separator, so the save files that the scripts name by concatenation stay inside it.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "data") + Path.DirectorySeparatorChar;
        /// <summary>
        /// Always NotReachable here, unlike Unity, which reports the device's actual network state.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
        public static event Action quitting;
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        /// <summary>
        /// Quit only raises quitting and the program keeps running, unlike a Unity player, which
        /// closes.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Registers an asset under its path; a GameObject becomes a template.</summary>
        public static void Add(string path, Object asset)
        {
            if (asset is GameObject g) g.IsTemplate = true;
            assets[path] = asset;
        }

        internal static bool Holds(GameObject g) => assets.ContainsValue(g);
        /// <summary>
        /// Only assets registered with Add are found, unlike Unity, which loads from the project's
        /// Resources folders.
        /// </summary>
        public static Object Load(string path) => assets.TryGetValue(path, out var a) && a ? a : null;
        public static Object Load(string path, Type systemTypeInstance) => Load(path) is Object a && systemTypeInstance.IsInstanceOfType(a) ? a : null;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;

        /// <summary>Registers the code that builds a scene under its name.</summary>
        public static void AddScene(string name, Action build) => scenes[name] = build;

        public static void LoadScene(string sceneName)
        {
            if (!scenes.ContainsKey(sceneName)) throw new ArgumentException("Scene '" + sceneName + "' is not registered");
            pending = sceneName;
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            var build = scenes[pending];
            pending = null;
            Input.Clear();
            Player.Load(build);
        }
    }
}
