// Stand-in for the Unity engine's physics, rendering, sound, device and saved-data parts. There is no
// collision detection, no drawing and no sound: the host delivers contacts with SendMessage, and what
// would be seen or heard is printed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Mass 1; each frame gravity and velocity move the body.</summary>
    public class Rigidbody2D : Component
    {
        const float physicsStep = 0.02f;
        static readonly Vector2 gravity = new Vector2(0, -9.81f);
        public Vector2 velocity;
        public float gravityScale = 1;

        public void AddForce(Vector2 force) => velocity += force * physicsStep;

        internal void Step()
        {
            velocity += gravity * (gravityScale * Time.deltaTime);
            transform.position += (Vector3)(velocity * Time.deltaTime);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    /// <summary>What the host passes with OnCollisionEnter2D: the other object and the contact normal.</summary>
    public class Collision2D
    {
        public GameObject gameObject { get; }
        public ContactPoint2D[] contacts { get; }

        public Collision2D(GameObject other, Vector2 normal)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint2D { normal = normal } };
        }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Component
    {
        public Material material = new Material();
    }

    public class ParticleSystem : Component
    {
        public void Play() => Debug.Log(gameObject.name + " plays");
    }

    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
        public void SetTrigger(string name) { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The camera on the active object tagged "MainCamera".</summary>
        public static Camera main => Engine.scene.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void Play() => Debug.Log("Sound: " + clip + " plays");
        public void Stop() => Debug.Log("Sound: " + clip + " stops");
        public void PlayOneShot(AudioClip shot) => Debug.Log("Sound: " + shot + " plays once");
    }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Set by the host.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string identifier = "";
        public static string loadedLevelName => SceneManagement.SceneManager.GetActiveScene().name;
        public static void OpenURL(string url) => Debug.Log("Opens " + url);
        public static void Quit() => Debug.Log("The app quits");
    }

    /// <summary>Makes no network call: the request fails only when the device is offline.</summary>
    public class WWW : System.IDisposable
    {
        public string error { get; }

        public void Dispose() { }

        public WWW(string url)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
                error = "Cannot reach " + url;
        }
    }

    /// <summary>Kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>Records the scene asked for and loads no content; a scene asked for by index is named by it.</summary>
    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            active = new Scene { name = sceneName };
            Debug.Log("Scene " + sceneName + " loads");
        }

        public static void LoadSceneAsync(int sceneBuildIndex) => LoadScene(sceneBuildIndex.ToString());
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Slider : Behaviour { public float normalizedValue; }
    public class Scrollbar : Behaviour { public float value, size; }
    public class ScrollRect : Behaviour { public float verticalNormalizedPosition; }
}
