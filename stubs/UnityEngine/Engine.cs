// Stand-in for the Unity engine: the frame loop, scene, input, prefabs and scene loading that the
// host drives, and the static classes through which the scripts reach them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly List<string> gui = new List<string>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double until)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        public static string[] levels = new string[0];
        public static Action<int> buildScene;
        public static string guiClick, openedURL;
        public static bool quit;
        static int? pendingLevel;
        static double time;

        static IEnumerable<GameObject> Tree(GameObject g) =>
            g.transform.children.SelectMany(t => Tree(t.gameObject)).Prepend(g);

        /// <summary>The scene's active objects, children included, in scene order.</summary>
        public static IEnumerable<GameObject> Active() =>
            scene.ToList().SelectMany(Tree).Where(g => !g.gone && g.activeInHierarchy);

        static List<MonoBehaviour> Scripts() => Active().SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();

        /// <summary>Calls a script's message method, public or not, as Unity does; an exception is logged.</summary>
        public static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(script, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine($"{script.GetType().Name}.{message}: {e.InnerException}"); }
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var clone = Copy(original, map);
            clone.name = original.name + "(Clone)";
            // References inside the copied object point at its own copies, as in Unity.
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var copy))
                            f.SetValue(c, copy);
            scene.Add(clone);
            return clone;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var g = (GameObject)original.Copy();
            g.components = original.components.Select(c => (Component)c.Copy()).ToList();
            map[original] = g;
            foreach (var (from, to) in original.components.Zip(g.components))
            {
                map[from] = to;
                to.gameObject = g;
                if (to is MonoBehaviour m) m.started = false;
                if (to is Transform t) { t.children = new List<Transform>(); t.parentTransform = null; }
            }
            foreach (var child in original.transform.children)
                Copy(child.gameObject, map).transform.parent = g.transform;
            return g;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine) => Step((owner, routine, 0));

        static void Step((MonoBehaviour owner, IEnumerator routine, double until) r)
        {
            routines.Remove(r);
            bool more;
            try { more = r.routine.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine($"{r.owner.GetType().Name} coroutine: {e}"); return; }
            if (more)
                routines.Add((r.owner, r.routine, time + (r.routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        public static void Load(int level)
        {
            foreach (var g in scene.SelectMany(Tree)) g.gone = true;
            scene.Clear();
            routines.Clear();
            doomed.Clear();
            Application.loadedLevel = level;
            buildScene(level);
        }

        internal static void LoadLater(int level)
        {
            if (level >= 0 && level < levels.Length) pendingLevel = level;
        }

        /// <summary>One frame of 1/60 s; true when it loaded another scene.</summary>
        public static bool Frame()
        {
            float step = Time.timeScale / 60f;
            time += step;
            foreach (var body in Active().Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b != null))
                body.transform.Translate(body.velocity.x * step, body.velocity.y * step, 0);
            var scripts = Scripts();
            foreach (var s in scripts.Where(s => !s.started))
            {
                s.started = true;
                Send(s, "Start");
            }
            foreach (var s in scripts.Where(s => s && s.gameObject.activeInHierarchy)) Send(s, "Update");
            // A small margin keeps sums of 1/60 from falling just short of a wait.
            foreach (var r in routines.ToList().Where(r => r.owner && time + 1e-9 >= r.until)) Step(r);
            gui.Clear();
            foreach (var s in Scripts()) Send(s, "OnGUI");
            guiClick = null;
            keys.Clear();
            // Only game objects are taken out here; a component passed to Object.Destroy is
            // dropped with the list and stays on its object, whereas Unity removes that component.
            foreach (var o in doomed.OfType<GameObject>())
            {
                scene.Remove(o);
                o.transform.parent = null;
                foreach (var g in Tree(o)) g.gone = true;
            }
            doomed.Clear();
            if (pendingLevel is not int level) return false;
            pendingLevel = null;
            Load(level);
            return true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Input
    {
        /// <summary>
        /// Both read the same set, which Frame empties at the end of each frame, so a key is down
        /// for one frame only; in Unity GetKey stays true while the key is held, and GetKeyDown
        /// only in the frame it went down.
        /// </summary>
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => Engine.LoadLater(index);
        /// <summary>
        /// A name not in the build order gives -1, which LoadLater ignores without a message; Unity
        /// logs an error for it.
        /// </summary>
        public static void LoadLevel(string name) => Engine.LoadLater(Array.IndexOf(Engine.levels, name));
        public static void OpenURL(string url) => Engine.openedURL = url;
        public static void Quit() => Engine.quit = true;
    }

    /// <summary>Keys are kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();
        public static string GetString(string key, string defaultValue = "") => saved.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetString(string key, string value) => saved[key] = value;
        public static void SetInt(string key, int value) => saved[key] = value;
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.resources.GetValueOrDefault(path);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Records what the scripts draw; a button is clicked by the host naming its label.</summary>
    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            Engine.gui.Add("[" + text + "]");
            return text == Engine.guiClick;
        }

        public static void Box(Rect position, string text) => Engine.gui.Add("box " + text);
    }
}
