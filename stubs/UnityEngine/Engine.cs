// Stand-in for the engine's player loop and its services: frames on a fixed step, scene loading,
// Invoke and coroutines, end-of-frame destruction, Time, Input (fed from outside), PlayerPrefs (kept
// in a file), Debug, Screen, Application and SceneManager. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>What the engine itself does between the scripts: the start (host/) drives it.</summary>
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts exactly this long, and FixedUpdate runs once in each frame that has a
        /// timeScale above zero, while Unity's frame time varies with the device and FixedUpdate
        /// may run several times or not at all in one frame.
        /// </summary>
        public const float FrameTime = 0.02f;
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object obj, float time)> doomed = new List<(Object, float)>();
        static string pendingScene;
        internal static bool Building;

        /// <summary>Where logs, addresses opened, ad calls and quitting are told.</summary>
        public static Action<string> Print = Console.WriteLine;
        public static readonly List<string> Errors = new List<string>();
        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; set; }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        /// <summary>Takes an object out of the scene as a prefab: only its clones take part.</summary>
        public static GameObject MakeAsset(GameObject g)
        {
            g.isAsset = true;
            roots.Remove(g);
            assets.Add(g);
            return g;
        }
        static readonly List<GameObject> assets = new List<GameObject>();

        internal static void AddRoot(GameObject g) { if (!roots.Contains(g)) roots.Add(g); }
        internal static void RemoveRoot(GameObject g) => roots.Remove(g);
        /// <summary>Every object of the loaded scene, active or not.</summary>
        public static IEnumerable<GameObject> Objects => roots.ToArray().SelectMany(r => r.Tree());
        static IEnumerable<MonoBehaviour> Live() =>
            Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).ToList();

        internal static void ReportException(Exception e, MonoBehaviour where, string message)
        {
            string text = $"{e.GetType().Name} in {where.GetType().Name}.{message}: {e.Message}";
            Errors.Add(text + "\n" + e.StackTrace);
            Print(text);
        }

        /// <summary>Loads a scene now, as the engine does for the first scene.</summary>
        public static void LoadScene(string name)
        {
            foreach (var g in roots.ToArray().Concat(assets.ToArray())) DestroyNow(g);
            roots.Clear(); assets.Clear(); invokes.Clear(); doomed.Clear();
            Physics.Clear();
            SceneName = name;
            Building = true;
            try { scenes[name](); } finally { Building = false; }
            foreach (var g in roots.ToArray()) g.Wake();
            Print($"[scene] {name}");
        }
        internal static void RequestScene(string name)
        {
            if (!scenes.ContainsKey(name)) { Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded."); return; }
            pendingScene = name;
        }

        /// <summary>One frame: Start, FixedUpdate and triggers, Update, Invoke, coroutines, LateUpdate,
        /// then destruction and scene loading.</summary>
        public static void Step()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            RunStarts();
            if (Time.timeScale > 0)
            {
                foreach (var b in Live()) if (Runs(b)) b.Send("FixedUpdate");
                Physics.Step();
            }
            RunStarts();
            foreach (var b in Live()) if (Runs(b)) b.Send("Update");
            foreach (var i in invokes.Where(i => i.time <= Time.time).ToList())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat >= 0) i.time += Math.Max(i.repeat, FrameTime); else invokes.Remove(i);
                i.owner.Send(i.method);
            }
            foreach (var b in Live())
                foreach (var r in b.routines.ToArray())
                    if (r.frame <= Time.frameCount && r.time <= Time.time + 1e-5f) Advance(r);
            foreach (var b in Live()) if (Runs(b)) b.Send("LateUpdate");
            Input.EndFrame();
            foreach (var d in doomed.Where(d => d.time <= Time.time).ToList()) { doomed.Remove(d); DestroyNow(d.obj); }
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
        }
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f && !QuitRequested; t += FrameTime) Step();
        }
        static bool Runs(MonoBehaviour b) => b.live && !b.destroyed && b.gameObject.activeInHierarchy;
        static void RunStarts()
        {
            foreach (var b in Live())
                if (Runs(b) && !b.started) { b.started = true; b.Send("Start"); }
        }

        internal class Invocation { public MonoBehaviour owner; public string method; public float time, repeat; }
        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat) =>
            invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + delay, repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour owner, string method) =>
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour owner, string method) => invokes.Any(i => i.owner == owner && i.method == method);

        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float time; public int frame; }
        internal static void Advance(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { ReportException(e, r.owner, "coroutine"); more = false; }
            if (!more) { r.owner.routines.Remove(r); return; }
            r.frame = Time.frameCount + 1;
            // Only WaitForSeconds delays here: any other yielded value, a nested coroutine or
            // WaitForEndOfFrame included, resumes on the next frame, while Unity waits for a
            // nested coroutine to finish and resumes WaitForEndOfFrame in the same frame.
            r.time = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }

        internal static void QueueDestroy(Object obj, float delay) => doomed.Add((obj, Time.time + delay));
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                var tree = g.Tree().ToList();
                foreach (var b in g.Behaviours()) b.Disable();
                foreach (var b in g.Behaviours()) if (b.awoken) b.Send("OnDestroy");
                foreach (var o in tree) { o.destroyed = true; foreach (var c in o.components) c.destroyed = true; }
                if (g.transform.parentValue is null) roots.Remove(g); else g.transform.parentValue.children.Remove(g.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b) { b.Disable(); if (b.awoken) b.Send("OnDestroy"); }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            invokes.RemoveAll(i => i.owner.destroyed);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode { None, Escape, Home }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>The game reads it; the start (host/) feeds it with SetTouches, Release and PressKey.
    /// The first finger also moves and presses the mouse, as on a phone.</summary>
    public static class Input
    {
        static Touch[] touches = new Touch[0];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static Vector3 mousePosition { get; private set; }
        public static bool GetMouseButton(int button) => button == 0 && touches.Length > 0;
        public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && touches[0].phase == TouchPhase.Began;
        public static bool GetMouseButtonUp(int button) => button == 0 && released;
        public static bool GetKey(KeyCode key) => keys.Contains(key);

        public static void SetTouches(params Vector2[] points)
        {
            // fingerId is only the index, and phase and deltaPosition come from the touch at the
            // same index, so dropping an earlier finger gives the later ones new ids and wrong
            // deltas, while in Unity a finger keeps its id.
            touches = points.Select((p, i) => new Touch
            {
                fingerId = i, position = p,
                deltaPosition = i < touches.Length ? p - touches[i].position : Vector2.zero,
                phase = i < touches.Length ? (p == touches[i].position ? TouchPhase.Stationary : TouchPhase.Moved) : TouchPhase.Began
            }).ToArray();
            if (points.Length > 0) mousePosition = points[0];
        }
        static bool released;
        /// <summary>
        /// Fingers leave at once with no Ended phase, which Unity reports for one frame; only
        /// GetMouseButtonUp sees the release, and only until EndFrame.
        /// </summary>
        public static void Release() { released = touches.Length > 0; touches = new Touch[0]; }
        public static void PressKey(KeyCode key) => keys.Add(key);
        internal static void EndFrame()
        {
            keys.Clear();
            released = false;
            for (int i = 0; i < touches.Length; i++) { touches[i].phase = TouchPhase.Stationary; touches[i].deltaPosition = Vector2.zero; }
        }
    }

    /// <summary>Int, float and string values kept apart, as the engine keeps them, and saved to the
    /// file at <see cref="Path"/> by Save (the start saves after every command).</summary>
    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, int> ints { get; set; } = new(); public Dictionary<string, float> floats { get; set; } = new(); public Dictionary<string, string> strings { get; set; } = new(); }
        static Store store;
        static bool dirty;
        static string path;
        public static string Path
        {
            get => path ??= Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "dogcare", "playerprefs.json");
            set { path = value; store = null; }
        }
        static Store Data => store ??= File.Exists(Path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(Path)) : new Store();

        public static int GetInt(string key, int defaultValue = 0) => Data.ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) { Remove(key); Data.ints[key] = value; }
        public static void SetFloat(string key, float value) { Remove(key); Data.floats[key] = value; }
        public static void SetString(string key, string value) { Remove(key); Data.strings[key] = value; }
        public static void DeleteKey(string key) => Remove(key);
        public static IEnumerable<(string key, object value)> All() =>
            Data.ints.Select(p => (p.Key, (object)p.Value)).Concat(Data.floats.Select(p => (p.Key, (object)p.Value))).Concat(Data.strings.Select(p => (p.Key, (object)p.Value))).OrderBy(p => p.Item1);
        static void Remove(string key) { Data.ints.Remove(key); Data.floats.Remove(key); Data.strings.Remove(key); dirty = true; }
        public static void Save()
        {
            if (!dirty) return;
            dirty = false;
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
            File.WriteAllText(Path, JsonSerializer.Serialize(Data));
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print($"[log] {message}");
        public static void LogError(object message) => Engine.Print($"[error] {message}");
    }

    public static class SleepTimeout { public const int NeverSleep = -1; }
    public static class Screen
    {
        /// <summary>
        /// The size is fixed here, unlike Unity, which gives the size of the real screen or window.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
        public static int sleepTimeout { get; set; }
    }

    public enum RuntimePlatform { Android }
    public static class Application
    {
        /// <summary>Android, the platform the game is built for.</summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static void OpenURL(string url) => Engine.Print($"[url] {url}");
        /// <summary>
        /// Unlike Unity, the program does not end here; Run checks the flag and stops stepping
        /// frames.
        /// </summary>
        public static void Quit() { Engine.Print("[quit]"); Engine.QuitRequested = true; }
        public static void LoadLevel(string name) => Engine.RequestScene(name);
    }

    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; }
        public static void Box(Rect position, string text) { }
        /// <summary>
        /// Draws nothing and never reports a click, while Unity's Button returns true on the frame
        /// it is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) => false;
    }
    public static class GUILayout { public static void Label(string text) { } }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    /// <summary>The load is applied at the end of the frame; an unknown name is refused with an error.</summary>
    public static class SceneManager
    {
        /// <summary>
        /// The mode is ignored, so Additive also replaces the loaded scene, which Unity would keep.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.RequestScene(sceneName);
    }
}
