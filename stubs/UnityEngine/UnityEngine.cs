// Stand-in for the Unity engine, which is not here: only the members that the three scripts call,
// and what a player needs to drive them (Scene.Load, Scene.Frame, Input.Press).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }

    /// <summary>
    /// Only three keys, unlike Unity's KeyCode, which names every key, so the example's player
    /// builds key commands just for N, S and Escape.
    /// </summary>
    public enum KeyCode { N, S, Escape }

    public struct Vector3 { }

    public class Transform
    {
        public Vector3 position;
    }

    public class AudioClip
    {
        public string name;
    }

    public class GameObject
    {
        public readonly string name;
        public readonly Transform transform = new Transform();
        readonly List<MonoBehaviour> components = new List<MonoBehaviour>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Scene.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal static IEnumerable<MonoBehaviour> Active() => Scene.objects.Where(g => g.activeSelf).SelectMany(g => g.components).ToList();
    }

    public class MonoBehaviour
    {
        internal readonly List<IEnumerator> routines = new List<IEnumerator>();
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        /// <summary>
        /// Writes straight to standard output, where Unity's print goes to its log.
        /// </summary>
        public static void print(object message) => Console.WriteLine(message);

        public static T FindObjectOfType<T>() => GameObject.Active().OfType<T>().FirstOrDefault();

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add(routine);
        }

        public void StopAllCoroutines() => routines.Clear();
    }

    public class Camera : MonoBehaviour
    {
        /// <summary>
        /// The first Camera on an active object, unlike Unity, which returns the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
    }

    public class AudioSource
    {
        // No sound device here: the clip's name goes to the console.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("plays " + clip.name);
    }

    public class WaitForSecondsRealtime
    {
        internal readonly DateTime until;

        public WaitForSecondsRealtime(float time) => until = DateTime.UtcNow.AddSeconds(time);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // min inclusive, max exclusive; min when they are equal, and between the two when min > max.
        public static int Range(int min, int max) => (int)(Math.Min(min, max) + random.NextInt64(Math.Abs((long)max - min)));
    }

    /// <summary>
    /// Holds a single key for a single frame, unlike Unity, where GetKeyDown is true for each key
    /// pressed during that frame.
    /// </summary>
    public static class Input
    {
        static KeyCode? down;

        public static void Press(KeyCode key) => down = key;

        public static bool GetKeyDown(KeyCode key) => down == key;

        internal static void Release() => down = null;
    }

    public static class Application
    {
        public static void Quit() => Scene.running = false;
    }

    public static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        public static bool running { get; internal set; }

        public static void Load()
        {
            objects.Clear();
            Input.Release();
            running = true;
        }

        // Update on each behaviour of an active GameObject, then each coroutine whose wait is over.
        public static void Frame()
        {
            foreach (MonoBehaviour behaviour in GameObject.Active())
                behaviour.GetType().GetMethod("Update", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
            Input.Release();
            foreach (MonoBehaviour behaviour in GameObject.Active())
                foreach (IEnumerator routine in behaviour.routines.ToList())
                    if (!(routine.Current is WaitForSecondsRealtime wait && wait.until > DateTime.UtcNow) && !routine.MoveNext())
                        behaviour.routines.Remove(routine);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";

        // Focus for typing: the console player types into the field that shows.
        public void ActivateInputField() { }
    }
}
