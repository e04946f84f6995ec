// Stand-in for the Unity engine, which is not rebuilt here: only the members that src/ calls, with
// the engine rules that the scripts rest on, and Player, the small loop that example/ and the tests
// drive in Unity's place. What a screen would show is printed as it changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public static (string name, Action make)[] Build;
        public static bool quit;
        internal static int scene, pending = -1;
        internal static bool loading;
        internal static float time;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Loads a scene of the build list at once: the old scene's objects go, the entry makes the
        /// new ones, and then those that are active wake.
        /// </summary>
        public static void Load(int index)
        {
            pending = -1;
            objects.Clear();
            routines.Clear();
            scene = index;
            Console.WriteLine($"scene {index} {Build[index].name}");
            loading = true;
            Build[index].make();
            loading = false;
            foreach (var g in objects.Where(g => g.activeSelf).ToList())
                g.Wake();
        }

        /// <summary>
        /// One frame with these keys held: Start where due, Update, the coroutines that are due,
        /// then a pending scene load.
        /// </summary>
        public static void Frame(params string[] keys)
        {
            time += Time.deltaTime;
            Input.down = keys.Except(Input.held).ToArray();
            Input.held = keys;
            var live = objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var c in live.Where(c => !c.started))
            {
                c.started = true;
                c.Call("Start");
            }
            foreach (var c in live.Where(c => c.gameObject.activeSelf))
                c.Call("Update");
            foreach (var r in routines.Where(r => r.wake <= time).ToList())
                if (routines.Remove(r))
                    Step(r.owner, r.routine);
            if (pending >= 0)
                Load(pending);
        }

        /// <summary>
        /// Sends a message to every component of an active object, as a trigger or a UI button
        /// would: with the word, or the Collider of the object that it names, as its argument.
        /// </summary>
        public static void Send(string target, string method, string word)
        {
            foreach (var c in objects.Where(g => g.activeSelf && g.name == target).SelectMany(g => g.components).ToList())
            {
                var m = c.GetType().GetMethod(method, Any);
                if (m != null)
                    m.Invoke(c, new object[] { m.GetParameters()[0].ParameterType == typeof(Collider) ? GameObject.Find(word).GetComponent<Collider>() : word });
            }
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void Show<T>(ref T field, T value, string line)
        {
            if (!Equals(field, value))
                Console.WriteLine(line);
            field = value;
        }
    }

    public class Object
    {
        public string name;

        public static void Destroy(Object obj, float t)
        {
            Player.Step(null, Later(obj, t));
        }

        static IEnumerator Later(Object obj, float t)
        {
            yield return new WaitForSeconds(t);
            // Only a GameObject is removed from the scene here, and no OnDestroy is called. Unity
            // also destroys a component passed to Destroy and calls OnDestroy on scripts.
            Player.objects.Remove(obj as GameObject);
            Player.routines.RemoveAll(r => r.owner?.gameObject == obj);
            Console.WriteLine(obj.name + " destroyed");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine) => Player.Step(this, routine);
        public static void print(object message) => Console.WriteLine(message);

        internal void Call(string method) => GetType().GetMethod(method, Player.Any)?.Invoke(this, null);

        internal void Enable()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
            Call("OnEnable");
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform;
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Player.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public static GameObject Find(string name) => Player.objects.FirstOrDefault(g => g.activeSelf && g.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            if (activeSelf && !Player.loading)
                (c as MonoBehaviour)?.Enable();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (value == activeSelf)
                return;
            activeSelf = value;
            Console.WriteLine(name + (value ? " shown" : " hidden"));
            // Deactivating calls no OnDisable in this stub, unlike Unity, which sends it to each
            // enabled script on the object.
            if (value)
                Wake();
            else
                Player.routines.RemoveAll(r => r.owner?.gameObject == this);
        }

        internal void Wake()
        {
            foreach (var c in components.OfType<MonoBehaviour>().ToList())
                c.Enable();
        }
    }

    public class Transform : Component
    {
        float z;

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            // Only the z angle is kept and printed, and the x and y angles are ignored. Unity
            // rotates the transform about all three axes.
            z = (z + zAngle) % 360;
            Console.WriteLine($"{name} z {z}");
        }
    }

    public class Renderer : Component
    {
        bool shown = true;
        public bool enabled { get => shown; set => Player.Show(ref shown, value, name + " renderer " + (value ? "on" : "off")); }
    }

    public class SpriteRenderer : Renderer { }
    public class MeshRenderer : Renderer { }
    public class Collider : Component { }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The required type is ignored here. Unity adds that component when the script is added to
        /// an object.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    public enum KeyCode { Space }

    public static class Input
    {
        internal static string[] held = { }, down = { };
        public static bool anyKey => held.Length > 0;
        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString().ToLower());
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at half a second, so every frame advances Player.time by 0.5. In Unity this is the
        /// measured time of the last frame.
        /// </summary>
        public static float deltaTime => 0.5f;
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Cursor
    {
        static bool shown = true;
        public static bool visible { get => shown; set => Player.Show(ref shown, value, "cursor " + (value ? "shown" : "hidden")); }
    }

    public static class Application
    {
        public static void Quit()
        {
            Console.WriteLine("quit");
            Player.quit = true;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only for this process. Unity's PlayerPrefs are saved between runs.
        /// </summary>
        static Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex.ToString());
        public static void LoadScene(string sceneName) => Load(Array.FindIndex(Player.Build, s => s.name == sceneName), sceneName);
        public static Scene GetActiveScene() => new Scene { buildIndex = Player.scene, name = Player.Build[Player.scene].name };

        static void Load(int index, string scene)
        {
            if (index >= 0 && index < Player.Build.Length)
                Player.pending = index;
            else
                Console.WriteLine($"error: scene {scene} is not in the build list");
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;
        public string text { get => shown; set => Player.Show(ref shown, value, name + " text: " + value); }
    }
}
