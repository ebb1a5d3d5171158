// Stand-in for the Unity engine (Unity is the host of src/ and is not here): the frame loop and the
// host's few controls, all in this class: Reset, Hold and Axis (input), Screen, Scenes, Clip (animation
// events) and Step. Like Unity's, its state is static: one scene, one clock, one input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(double due, Action act)> invokes = new List<(double, Action)>(), destroys = new List<(double, Action)>(), events = new List<(double, Action)>();
        static List<(MonoBehaviour owner, IEnumerator routine, double due, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, double, int)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;
        internal static float deltaTime;
        internal static int frame, width = 800, height = 600;
        internal static HashSet<string> heldNext = new HashSet<string>();
        internal static string[] sceneNames = new string[0];
        internal static string activeScene = "", sceneToLoad;
        static Action<string> buildScene;

        // Set by Application.Quit: the host stops.
        public static bool quit;

        // An empty scene at time 0 with no input.
        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); destroys.Clear(); events.Clear(); coroutines.Clear();
            time = 0; deltaTime = 0; frame = 0; width = 800; height = 600;
            heldNext.Clear(); Input.held.Clear(); Input.before.Clear(); Input.axes.Clear();
            sceneNames = new string[0]; activeScene = ""; sceneToLoad = null; buildScene = null; quit = false;
            Cursor.visible = true; Cursor.lockState = CursorLockMode.None;
        }

        // The keys and mouse buttons held from the next frame on: Unity's key names ("e", "space",
        // "left shift", "escape"...) and "mouse 0" for the left button.
        public static void Hold(params string[] keys) { heldNext = new HashSet<string>(keys); }

        // An axis value ("Horizontal", "Vertical", "Mouse X", "Mouse Y") from the next frame on.
        public static void Axis(string axis, float value) { Input.axes[axis] = value; }

        public static void Screen(int pixelWidth, int pixelHeight) { width = pixelWidth; height = pixelHeight; }

        // The build's scenes in order, the active one, and what builds a scene when it is loaded.
        public static void Scenes(string[] names, string active, Action<string> build = null)
        {
            sceneNames = names; activeScene = active; buildScene = build;
        }

        // Gives an Animator (under a trigger or bool name) or an Animation (under a clip name) a clip
        // whose events call these functions on its object after their times.
        public static void Clip(Component animatorOrAnimation, string name, params (string function, float time)[] clipEvents)
        {
            (animatorOrAnimation as Animator)?.clips.Add(name, clipEvents);
            (animatorOrAnimation as Animation)?.clips.Add(name, clipEvents);
        }

        // Starts a clip's events; gives its length (that of a clip the host never gave is endless).
        internal static double Play(Behaviour anim, Dictionary<string, (string function, float time)[]> clips, string name)
        {
            if (!clips.TryGetValue(name, out var clipEvents)) return double.PositiveInfinity;
            foreach (var e in clipEvents)
                Later(events, e.time, () => { if (anim && anim.enabled && anim.gameObject.activeInHierarchy) anim.gameObject.SendMessage(e.function); });
            return clipEvents.Max(e => e.time);
        }

        // Runs frames of dt seconds each, in Unity's order.
        public static void Step(int frames = 1, float dt = 0.02f)
        {
            for (int i = 0; i < frames && !quit; i++)
            {
                frame++;
                time += dt;
                deltaTime = dt;
                Input.before = Input.held;
                Input.held = new HashSet<string>(heldNext);
                // A Start that returns IEnumerator is only called here, not run as a coroutine,
                // unlike Unity, which runs it as one.
                ForEach(false, m => { m.started = true; Send(m, "Start"); });
                ForEach(true, m => Send(m, "FixedUpdate"));
                Physics.Step();
                ForEach(true, m => Send(m, "Update"));
                RunDue(invokes);
                foreach (var c in coroutines.ToList())
                    if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                    else if (c.frame < frame && time + 1e-5 >= c.due) { coroutines.Remove(c); Run(c.owner, c.routine); }
                RunDue(events);
                ForEach(true, m => Send(m, "LateUpdate"));
                RunDue(destroys);
                if (sceneToLoad != null) LoadScene();
            }
        }

        // A script enabled during a frame gets its Start at the next frame, before any of its updates.
        static void ForEach(bool started, Action<MonoBehaviour> message)
        {
            foreach (MonoBehaviour m in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (m && m.enabled && m.gameObject.activeInHierarchy && m.started == started) message(m);
        }

        internal static void Later(List<(double due, Action act)> list, float delay, Action act) { list.Add((time + delay, act)); }

        static void RunDue(List<(double due, Action act)> list)
        {
            List<(double due, Action act)> due;
            while ((due = list.Where(l => l.due <= time + 1e-5).ToList()).Count > 0)
                foreach (var l in due) { list.Remove(l); l.act(); }
        }

        // Runs a coroutine up to its next yield: null waits a frame, WaitForSeconds its seconds.
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            // Any yielded value but WaitForSeconds waits one frame here, where Unity makes a
            // yielded Coroutine or WaitUntil wait for its own end or condition.
            double wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            coroutines.Add((owner, routine, time + wait, frame));
        }

        // Drops the owner's coroutines made by the named iterator method (C# names its class "<name>d__N").
        internal static void Stop(MonoBehaviour owner, string name)
        {
            coroutines.RemoveAll(c => c.owner == owner && c.routine.GetType().Name.StartsWith("<" + name + ">"));
        }

        internal static void Wake(MonoBehaviour m)
        {
            if (!m.awoken) { m.awoken = true; Send(m, "Awake"); }
            if (m.enabled && m.gameObject.activeInHierarchy) Send(m, "OnEnable");
        }

        // Calls a script's method by name, private or public, as the engine's messages do. An exception
        // is written out, as Unity's console would show it, and the frame goes on.
        internal static object Send(MonoBehaviour m, string name, object value = null)
        {
            var key = (m.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = m.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return null;
            try { return method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); return null; }
        }

        static void LoadScene()
        {
            string name = sceneToLoad;
            sceneToLoad = null;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) Object.DestroyNow(o);
            invokes.Clear(); destroys.Clear(); events.Clear(); coroutines.Clear();
            activeScene = name;
            Console.WriteLine("Loaded scene " + name);
            buildScene?.Invoke(name);
        }
    }
}
