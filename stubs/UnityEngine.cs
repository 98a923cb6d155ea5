// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the types and members
// that the scripts in src/ call. Scene objects, the frame loop (Awake, Start, Update, coroutines,
// Invoke), time, PlayerPrefs, Instantiate and WWW work for real. Physics, rendering, audio and the
// device stay plain holders that the host sets and reads: the host (the example and the tests)
// builds the objects, delivers input and collisions, and plays frames through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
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
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => default;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)MathF.Floor(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        // The int form leaves out max, the float form keeps it, as the engine's do.
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float timeScale = 1, time;
        internal static float frameLength;
        public static float deltaTime => frameLength * timeScale;
    }

    public enum KeyCode { Escape, P, LeftArrow, RightArrow, Mouse0 }

    /// <summary>
    /// Holds the keys and mouse buttons that the host presses for one frame, and those of the frame
    /// before: a key held on is down only in its first frame.
    /// </summary>
    public static class Input
    {
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastFrame = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !lastFrame.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
    }

    public static class Screen
    {
        public static int height;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class RenderSettings
    {
        public static bool fog;
    }

    /// <summary>Scenes are engine data: a level load is only recorded, as are the address opened and a quit.</summary>
    public static class Application
    {
        public static int loadedLevel, requestedLevel = -1;
        public static string openedURL;
        public static bool quitRequested;
        public static void LoadLevel(int index) => requestedLevel = index;
        public static void OpenURL(string url) => openedURL = url;
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Log(message);
        public static void LogError(object message) => Log(message);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) ? (int)value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object value) ? (string)value : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void Save() { }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False for null and for a destroyed object, as the engine answers.</summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        /// <summary>
        /// Clones the object's whole GameObject with its children, its transform and its components'
        /// field values; fields that point into the original point into the clone. The clone wakes
        /// at once and starts at the next frame.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            Owner(original).Copy(copies, null);
            foreach (MonoBehaviour copy in copies.Values.OfType<MonoBehaviour>())
                foreach (FieldInfo field in copy.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (field.GetValue(copy) is Object value && copies.TryGetValue(value, out Object inClone))
                        field.SetValue(copy, inClone);
            foreach (MonoBehaviour copy in copies.Values.OfType<MonoBehaviour>().Where(copy => copy.Live))
                copy.Wake();
            return (T)copies[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Owner(copy).transform.position = position;
            return copy;
        }

        static GameObject Owner(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;

        public static void Destroy(Object obj) => obj.Remove();
        internal virtual void Remove() => destroyed = true;
        public static void DontDestroyOnLoad(Object target) { }
        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        /// <summary>A component added by the host wakes at the next frame, after its fields are set, as a loaded scene's do.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        /// <summary>Calls the method of that name on each script of this object, as a collision or message does.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in Behaviours.ToList())
                behaviour.Call(methodName, value);
        }

        internal IEnumerable<MonoBehaviour> Behaviours => components.OfType<MonoBehaviour>();

        internal override void Remove()
        {
            base.Remove();
            scene.Remove(this);
            components.ForEach(component => component.destroyed = true);
            transform.children.ToList().ForEach(child => child.gameObject.Remove());
        }

        internal void Copy(Dictionary<Object, Object> copies, Transform parent)
        {
            var copy = (GameObject)Clone();
            copies[this] = copy;
            copy.components = components.Select(component =>
            {
                var clone = (Component)component.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                    behaviour.awoken = behaviour.started = false;
                copies[component] = clone;
                return clone;
            }).ToList();
            copy.transform = (Transform)copies[transform];
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = null;
            copy.transform.parent = parent;
            scene.Add(copy);
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copies, copy.transform);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    /// <summary>Positions add up along the parents; rotation and scale of a parent are not applied.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition, eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal bool Live => !destroyed && gameObject.activeInHierarchy;

        public static void print(object message) => Debug.Log(message);

        /// <summary>Runs the routine to its first yield at once; the frames resume it after the wait it yields.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var running = new Routine(this, routine);
            if (running.Step())
                EngineHost.routines.Add(running);
        }

        public void StopAllCoroutines() => EngineHost.routines.RemoveAll(routine => routine.owner == this);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        /// <summary>A name that no method has is logged and dropped, as the engine does.</summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (Method(methodName) == null)
                Debug.Log($"Trying to Invoke method: {GetType().Name}.{methodName} couldn't be called.");
            else
                StartCoroutine(Repeat(methodName, time, repeatRate));
        }

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            do
            {
                Call(methodName);
                yield return new WaitForSeconds(repeatRate);
            } while (repeatRate > 0);
        }

        internal void Wake()
        {
            awoken = true;
            Call("Awake");
        }

        MethodInfo Method(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = Method(methodName);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    class Routine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator steps;
        float wakeTime;
        int steppedFrame;

        internal Routine(MonoBehaviour owner, IEnumerator steps) { this.owner = owner; this.steps = steps; }

        internal bool Ready => EngineHost.frameCount > steppedFrame && Time.time >= wakeTime && (!(steps.Current is WWW download) || download.isDone);

        /// <summary>Runs to the next yield; false once the routine has ended.</summary>
        internal bool Step()
        {
            steppedFrame = EngineHost.frameCount;
            if (!steps.MoveNext())
                return false;
            wakeTime = Time.time + (steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }
    }

    /// <summary>The host's side of the engine: plays frames and starts afresh.</summary>
    public static class EngineHost
    {
        internal static int frameCount;
        internal static readonly List<Routine> routines = new List<Routine>();

        /// <summary>
        /// Plays one frame of the given length with the given keys and mouse buttons pressed: the
        /// new scripts wake and start, every running script updates, then the coroutines and
        /// invokes whose wait is over resume.
        /// </summary>
        public static void Frame(float seconds, params KeyCode[] keys)
        {
            frameCount++;
            Input.keys = new HashSet<KeyCode>(keys);
            Time.frameLength = seconds;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
                if (behaviour.Live) behaviour.Wake();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
                if (behaviour.Live && behaviour.enabled)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.Live && behaviour.enabled) behaviour.Call("Update");
            foreach (Routine routine in routines.ToList())
                if (!routine.owner.Live || (routine.Ready && !routine.Step()))
                    routines.Remove(routine);
            Input.lastFrame = Input.keys;
            Input.keys = new HashSet<KeyCode>();
        }

        /// <summary>
        /// Starts the game anew: the scene's objects are destroyed, so that what a static still holds
        /// of them reads as gone, the running routines and PlayerPrefs are emptied, and the clock is
        /// set back.
        /// </summary>
        public static void Reset()
        {
            GameObject.scene.ToList().ForEach(gameObject => gameObject.Remove());
            routines.Clear();
            Input.lastFrame.Clear();
            PlayerPrefs.values.Clear();
            Time.time = 0;
            Time.timeScale = 1;
        }

        static List<MonoBehaviour> Behaviours() => GameObject.scene.SelectMany(g => g.Behaviours).ToList();
    }

    public class Collider : Component { }

    /// <summary>No physics: the host sets isGrounded, and Move adds the motion to the position.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded;
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class ControllerColliderHit
    {
        public GameObject gameObject;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public AudioClip clip;
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => Play();

        /// <summary>Plays the clip from a new object of its own at the position, as the engine does.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject sound = new GameObject("One shot audio");
            sound.transform.position = position;
            AudioSource source = sound.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
        }
    }

    public class Animator : Behaviour { }

    public class Animation : Behaviour
    {
        public string playing;
        public void CrossFade(string animation) => playing = animation;
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault();
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public byte[] bytes;
    }

    public class Material : Object
    {
        public Color color;
        public Texture mainTexture;
        public Vector2 mainTextureOffset;
        public readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) => colors[name] = value;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[0];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPositions(Vector3[] newPositions) => newPositions.CopyTo(positions, 0);
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public sealed class HideInInspector : Attribute { }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
    }

    /// <summary>A cubic Hermite curve through its keys, held at the end values outside them.</summary>
    public class AnimationCurve
    {
        public Keyframe[] keys = new Keyframe[0];

        /// <summary>Sets the key's tangents to the mean slope to its neighbours (weight 0 evens them out).</summary>
        public void SmoothTangents(int index, float weight)
        {
            var slopes = new List<float>();
            if (index > 0) slopes.Add(Slope(keys[index - 1], keys[index]));
            if (index < keys.Length - 1) slopes.Add(Slope(keys[index], keys[index + 1]));
            keys[index].inTangent = keys[index].outTangent = slopes.Count == 0 ? 0 : slopes.Average();
        }

        static float Slope(Keyframe a, Keyframe b) => (b.value - a.value) / (b.time - a.time);

        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0;
            Keyframe first = keys[0], last = keys[keys.Length - 1];
            if (time <= first.time) return first.value;
            if (time >= last.time) return last.value;
            int i = 1;
            while (keys[i].time < time) i++;
            Keyframe a = keys[i - 1], b = keys[i];
            float span = b.time - a.time, t = (time - a.time) / span, t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * span * a.outTangent
                + (3 * t2 - 2 * t3) * b.value + (t3 - t2) * span * b.inTangent;
        }
    }

    /// <summary>Fetches its address for real; a coroutine that yields it resumes once the download is done.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<byte[]> download;

        public WWW(string url) { download = client.GetByteArrayAsync(url); }

        public bool isDone => download.IsCompleted;
        public string error => download.IsFaulted ? download.Exception.GetBaseException().Message : null;
        public byte[] bytes => download.IsCompletedSuccessfully ? download.Result : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        public Texture2D texture => new Texture2D { bytes = bytes };
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Application.LoadLevel(sceneBuildIndex);
    }
}
