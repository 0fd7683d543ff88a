// Stand-in for the Unity engine's player loop, time, input, coroutines and log. The host (a console
// program or a test) builds the scene in code, says what is pressed, and runs frames with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Routine> coroutines = new List<Routine>();
        internal static int frame;

        /// <summary>Destroys the scene, empties the saved data, and sets time, network and scene back.</summary>
        public static void Clear(string sceneName)
        {
            foreach (var root in scene.Where(g => g.transform.parent == null).ToArray())
                Object.Destroy(root);
            scene.Clear();
            coroutines.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.time = 0;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            SceneManager.LoadScene(sceneName);
        }

        /// <summary>
        /// One frame: Awake for each component not yet awake, Start for each not yet started, the
        /// physics step, Update of each enabled behaviour on an active object, then the coroutines.
        /// </summary>
        public static void Frame(float seconds = 0.02f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.awake))
            {
                b.awake = true;
                Call(b, "Awake");
            }
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started && b.enabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var body in Object.FindObjectsOfType<Rigidbody2D>()) body.Step();
            foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (var r in coroutines.ToArray())
            {
                if (!coroutines.Contains(r)) continue;
                if (!r.owner.gameObject.activeInHierarchy) coroutines.Remove(r);
                else if (frame >= r.wakeFrame && Time.time >= r.wakeTime && !r.Advance()) coroutines.Remove(r);
            }
            Input.Release();
        }

        /// <summary>Runs frames until that much unscaled time has gone by.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (float t = 0; t < seconds - step / 2; t += step) Frame(step);
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (routine.Advance()) coroutines.Add(routine);
        }

        internal static void Call(Component target, string methodName, object argument = null)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public int wakeFrame;
        public float wakeTime;

        /// <summary>WaitForSeconds waits that much scaled time; any other value waits one frame.</summary>
        public bool Advance()
        {
            if (!body.MoveNext()) return false;
            wakeFrame = Engine.frame + 1;
            wakeTime = body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { LeftArrow, RightArrow, Escape }

    /// <summary>What the host presses lasts for the next frame.</summary>
    public static class Input
    {
        static bool tapped;
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static void Tap() => tapped = true;
        public static void Press(KeyCode key) => pressed.Add(key);

        internal static void Release()
        {
            tapped = false;
            pressed.Clear();
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
        public static bool GetMouseButton(int button) => button == 0 && tapped;
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
