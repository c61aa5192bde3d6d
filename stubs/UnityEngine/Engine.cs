// Stand-in for the Unity engine's frame loop and its globals (Time, Application, Input, Debug,
// Screen, QualitySettings): the host registers the builder of each level and calls Engine.Step once
// a frame. A frame runs Start for new scripts, Update for every active and enabled script, due
// Invokes, then coroutines, and ends with the destroys and level load that the frame asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every Step advances exactly this much time, whatever the host does, whereas Unity
        /// measures the real length of each frame.
        /// </summary>
        public const float FrameTime = 1f / 60f;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>>();
        static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool building;
        static int pendingLevel = -1;
        static bool loading;

        internal static double time;
        internal static double realTime;
        internal static int frameCount;

        /// <summary>The host's part: the code that builds a level, as a scene file would hold it.</summary>
        public static void RegisterLevel(int index, Action builder) { levels[index] = builder; }

        internal static List<GameObject> Objects() { return objects; }

        internal static void Register(GameObject go) { objects.Add(go); }

        /// <summary>Forgets every object, timer and setting, as a new start of the player does.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            doomed.Clear();
            pendingLevel = -1;
            loading = false;
            time = realTime = 0;
            frameCount = 0;
            Time.timeScale = 1;
            Input.Clear();
            PlayerPrefs.Forget();
            AudioListener.volume = 1;
            UICamera.hoveredObject = null;
            SdkBridge.Forget();
        }

        internal static void LoadLevel(int index)
        {
            pendingLevel = index;
            loading = true;
        }

        internal static bool IsLoadingLevel { get { return loading; } }

        /// <summary>Runs one frame of 1/60 s.</summary>
        public static void Step()
        {
            frameCount++;
            time += Time.deltaTime;
            realTime += FrameTime;
            Input.NextFrame();

            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour mb in scripts)
            {
                if (mb.isOn && !mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    CallMagic(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in scripts)
            {
                if (mb.isOn && mb.started && !mb.destroyed) CallMagic(mb, "Update");
            }
            RunInvokes();
            RunCoroutines();
            EndFrame();
        }

        static List<MonoBehaviour> Scripts()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.activeNow) scripts.AddRange(go.OwnComponents<MonoBehaviour>());
            }
            return scripts;
        }

        static void EndFrame()
        {
            foreach (KeyValuePair<GameObject, double> d in doomed.ToArray())
            {
                if (d.Value <= time + 1e-6)
                {
                    doomed.Remove(d);
                    DestroyNow(new List<GameObject> { d.Key });
                }
            }
            // The frame after a load is the new level's first; loading ends with it.
            if (pendingLevel < 0) loading = false;
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                DestroyNow(objects.FindAll(go => go.transform.parent == null && !go.keepOnLoad));
                Build(levels[level]);
            }
        }

        /// <summary>Runs a builder; what it makes wakes after it returns, in the order it was made.</summary>
        static void Build(Action builder)
        {
            int first = objects.Count;
            building = true;
            try
            {
                builder();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.GetRange(first, objects.Count - first))
            {
                if (!go.destroyed && go.transform.parent == null) Refresh(go);
            }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            GameObject go = obj as GameObject;
            if (go == null)
            {
                Component c = obj as Component;
                if (c != null && !(c is Transform))
                {
                    // A component or an asset is destroyed at once and its delay is ignored, so it
                    // compares equal to null right away; Unity waits for the end of the frame, or
                    // for the given delay, for these as it does for objects.
                    c.destroyed = true;
                    if (c is Behaviour b && b.isOn) { b.isOn = false; CallMagic(b, "OnDisable"); }
                    c.gameObject.components.Remove(c);
                    Forget(c);
                }
                // An asset such as a texture is simply gone.
                else if (c == null && !ReferenceEquals(obj, null)) obj.destroyed = true;
                return;
            }
            doomed.Add(new KeyValuePair<GameObject, double>(go, time + delay));
        }

        static void DestroyNow(List<GameObject> roots)
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots)
            {
                if (!root.destroyed) Gather(root, all);
            }
            foreach (GameObject go in all) go.destroyed = true;
            // Destroyed scripts get OnDisable here but never OnDestroy, which Unity calls on every
            // script of a destroyed object.
            foreach (GameObject go in all)
            {
                foreach (Component c in go.components)
                {
                    c.destroyed = true;
                    if (c is Behaviour b && b.isOn)
                    {
                        b.isOn = false;
                        CallMagic(b, "OnDisable");
                    }
                    Forget(c);
                }
                go.activeNow = false;
                objects.Remove(go);
            }
            foreach (GameObject root in roots) root.transform.SetParentLocal(null);
        }

        static void Gather(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children) Gather(child.gameObject, all);
        }

        static void Forget(Component c)
        {
            invokes.RemoveAll(i => i.owner == (object)c);
            coroutines.RemoveAll(co => co.owner == (object)c);
        }

        /// <summary>
        /// Brings the object and its children up to date with their active and enabled state:
        /// Awake the first time a script is active, then OnEnable or OnDisable on each change.
        /// </summary>
        internal static void Refresh(GameObject go)
        {
            if (go.destroyed || building) return;
            bool active = go.activeInHierarchy;
            go.activeNow = active;
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null || b.destroyed) continue;
                if (active && !b.awoken)
                {
                    b.awoken = true;
                    CallMagic(b, "Awake");
                }
                bool on = active && b.enabled && b.awoken && go.activeInHierarchy;
                if (on == b.isOn) continue;
                b.isOn = on;
                CallMagic(b, on ? "OnEnable" : "OnDisable");
                if (!on && !go.activeInHierarchy) coroutines.RemoveAll(co => co.owner == (object)b);
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static MethodInfo FindMethod(Type type, string name, bool oneParamToo)
        {
            string key = type.FullName + ":" + name + ":" + oneParamToo;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name == name && (n == 0 || (oneParamToo && n == 1)))
                    {
                        found = m;
                        break;
                    }
                }
            }
            methods[key] = found;
            return found;
        }

        static void CallMagic(Behaviour b, string name)
        {
            MethodInfo m = FindMethod(b.GetType(), name, false);
            if (m != null) Call(b, m, null);
        }

        /// <summary>Calls a script's method; what it throws is logged, as Unity does, and the frame goes on.</summary>
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return null;
        }

        static void LogException(Exception e)
        {
            string where = new System.Diagnostics.StackTrace(e).GetFrame(0)?.GetMethod()?.Name;
            Debug.Log("exception: " + e.GetType().Name + ": " + e.Message + " (in " + where + ")");
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due > time + 1e-6 || !invokes.Contains(i)) continue;
                if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
                MethodInfo m = FindMethod(i.owner.GetType(), i.method, false);
                if (m != null) Call(i.owner, m, null);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
        {
            coroutines.RemoveAll(co => co.owner == (object)owner && co.routine == routine);
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.lastFrame == frameCount || co.resumeAt > time + 1e-6 || !coroutines.Contains(co)) continue;
                Advance(co);
            }
        }

        static void Advance(Coroutine co)
        {
            co.lastFrame = frameCount;
            bool more = false;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
            }
            if (!more)
            {
                coroutines.Remove(co);
                return;
            }
            // Only WaitForSeconds delays the routine; any other yielded value, a Coroutine
            // included, resumes it on the next frame, whereas Unity waits for a yielded Coroutine
            // to finish.
            WaitForSeconds wait = co.routine.Current as WaitForSeconds;
            co.resumeAt = wait == null ? 0 : time + wait.seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>
        /// This is always 1/60 s times timeScale, not the measured frame time that Unity reports.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
        /// <summary>
        /// This counts 1/60 s per Step rather than the wall clock, so it stands still between
        /// frames however long the host takes.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)Engine.realTime; } }
    }

    public static class Application
    {
        static string dataPath;

        /// <summary>
        /// This is only stored, and Step ignores it, whereas in Unity it sets the frame rate the
        /// player aims for.
        /// </summary>
        public static int targetFrameRate;

        /// <summary>The folder named by GAME_DATA_PATH, else "data" in the working directory.</summary>
        public static string persistentDataPath
        {
            get
            {
                // Unity picks a per-user folder of the platform, while this stub uses the
                // environment variable or a relative folder and creates that folder whenever the
                // path changes.
                string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = "data";
                if (path != dataPath)
                {
                    Directory.CreateDirectory(path);
                    dataPath = path;
                }
                return dataPath;
            }
        }

        public static bool isLoadingLevel { get { return Engine.IsLoadingLevel; } }

        /// <summary>Loads at the end of this frame; loading lasts until the new level's first frame has run.</summary>
        public static void LoadLevel(int index) { Engine.LoadLevel(index); }

        /// <summary>
        /// This only logs the address, whereas Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("open url: " + url); }
    }

    public static class QualitySettings
    {
        /// <summary>
        /// This is only stored; nothing here waits for vertical sync as Unity's setting does.
        /// </summary>
        public static int vSyncCount;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is a fixed 1280 by 720, where Unity reports the size of the real window.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>
    /// There are only four keys here, numbered from 0, unlike Unity's much larger KeyCode, whose
    /// values differ.
    /// </summary>
    public enum KeyCode { A, D, LeftArrow, RightArrow }

    /// <summary>The player's input as the host sets it before each frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        static bool mouse, mouseBefore, mouseDown, mouseUp, keyDown;

        public static Vector3 mousePosition;

        /// <summary>Host side: a key goes down or up from the next frame on.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key); else held.Remove(key);
        }

        /// <summary>Host side: the left mouse button goes down or up from the next frame on.</summary>
        public static void SetMouse(bool down, Vector3 position)
        {
            mouse = down;
            mousePosition = position;
        }

        internal static void Clear()
        {
            held.Clear();
            heldBefore.Clear();
            mouse = mouseBefore = mouseDown = mouseUp = keyDown = false;
            mousePosition = Vector3.zero;
        }

        internal static void NextFrame()
        {
            mouseDown = mouse && !mouseBefore;
            mouseUp = !mouse && mouseBefore;
            mouseBefore = mouse;
            keyDown = mouseDown || !held.IsSubsetOf(heldBefore);
            heldBefore.Clear();
            heldBefore.UnionWith(held);
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        /// <summary>
        /// Only the left button (0) is tracked, and other buttons always read false here, unlike
        /// Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouse; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool anyKeyDown { get { return keyDown; } }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }
}
