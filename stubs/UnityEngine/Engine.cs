// Stand-in for the Unity engine: the frame loop, time, input and what scripts print.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new();
        internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new();

        internal static IEnumerable<GameObject> Live() => objects.ToList().Where(o => o.activeSelf && !o.destroyed);

        static IEnumerable<MonoBehaviour> Behaviours() => Live().SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled && b.gameObject.activeSelf && !b.destroyed);

        // Messages are found by name, private or public, as Unity does.
        static void Call(MonoBehaviour b, string method, params object[] args)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(b, m.GetParameters().Length == 0 ? null : args);
        }

        internal static void Send(GameObject go, string method, params object[] args)
        {
            foreach (var b in go.GetComponents<MonoBehaviour>())
            {
                Call(b, method, args);
            }
        }

        public static void Frame(float seconds, params KeyCode[] keys)
        {
            Input.previous = Input.held;
            Input.held = new HashSet<KeyCode>(keys);
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            // Every Awake, then every Start, before the first Update.
            foreach (var (method, stage) in new[] { ("Awake", 1), ("Start", 2) })
            {
                // Only enabled behaviours get Awake here. Unity calls Awake on a disabled script
                // of an active object too, and holds back only Start.
                foreach (var b in Behaviours().Where(b => b.stage < stage))
                {
                    b.stage = stage;
                    Call(b, method);
                }
            }
            Physics2D.Step();
            foreach (var b in Behaviours())
            {
                Call(b, "Update");
            }
            foreach (var c in coroutines.ToList())
            {
                if (c.owner.destroyed || !c.routine.MoveNext())
                {
                    coroutines.Remove(c);
                }
            }
            objects.RemoveAll(o => o.destroyed);
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public enum KeyCode { Z, X, C, Escape, Mouse0 }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new(), previous = held;

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);

        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && previous.Contains(key);

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool hasQuit;

        public static void Quit() => hasQuit = true;
    }

    public static class Gizmos
    {
        public static Color color;

        /// <summary>
        /// Draws nothing and prints a line instead, where Unity draws the sphere in the Scene view.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius) => Debug.Log($"Gizmos: {color} wire sphere at {center}, radius {radius}");
    }
}
