// Stand-in for the Unity engine and TextMesh Pro, not the engine itself: only the members that
// src/ calls, the frame loop that the engine runs and the hand-over of scenes by build index.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name;
    }

    // A blank placeholder: a sprite is a name only.
    public class Sprite : Object { }

    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        // As in the engine, a new object belongs to the scene being loaded.
        public GameObject(string name)
        {
            this.name = name;
            SceneManager.objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // The active object of that name, or null.
        public static GameObject Find(string name) => SceneManager.objects.Find(o => o.activeSelf && o.name == name);
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        readonly List<(IEnumerator routine, int wake)> routines = new List<(IEnumerator, int)>();

        // Runs the routine at once up to its first yield.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Time.frameCount + ((routine.Current as WaitForSeconds)?.frames ?? 1)));
        }

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        internal void Resume()
        {
            foreach (var r in routines.ToArray())
                if (r.wake <= Time.frameCount)
                {
                    routines.Remove(r);
                    StartCoroutine(r.routine);
                }
        }
    }

    public class WaitForSeconds
    {
        internal readonly int frames;
        public WaitForSeconds(float seconds) => frames = (int)Math.Round(seconds * Time.FramesPerSecond);
    }

    public static class Debug
    {
        // The engine's console.
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    // Game time is counted in frames, not read from the clock.
    public static class Time
    {
        public const int FramesPerSecond = 10;
        internal static int frameCount;
        public static float time => (float)frameCount / FramesPerSecond;
    }

    public static class Engine
    {
        // One frame: Start once on each active script, then Update, then the coroutines that are due.
        public static void Frame()
        {
            Time.frameCount++;
            Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } });
            Each(b => { if (b.started) b.Call("Update"); });
            Each(b => b.Resume());
        }

        static void Each(Action<MonoBehaviour> step)
        {
            foreach (var o in SceneManager.objects.ToArray())
                foreach (var b in o.components.OfType<MonoBehaviour>())
                    if (o.activeSelf) step(b);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes by build index, as the program hands them over: each builds its objects.
        public static Action[] scenes;
        internal static readonly List<GameObject> objects = new List<GameObject>();

        public static void LoadScene(int buildIndex)
        {
            objects.Clear();
            scenes[buildIndex]();
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
