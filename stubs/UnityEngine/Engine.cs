// Stand-in for the Unity engine (Unity is the host of src/ and is not here): input, time, cursor,
// application, console, camera, animation, audio, light and scenes. Nothing is drawn and nothing sounds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { LeftShift, LeftControl }

    // The keys and axes the host set for this frame (Host.Hold, Host.Axis).
    public static class Input
    {
        internal static HashSet<string> held = new HashSet<string>(), before = new HashSet<string>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKey(KeyCode key) { return GetKey(key == KeyCode.LeftShift ? "left shift" : "left ctrl"); }
        public static bool GetKeyDown(string name) { return held.Contains(name) && !before.Contains(name); }
        public static bool GetMouseButton(int button) { return GetKey("mouse " + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown("mouse " + button); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
    }

    public static class Time
    {
        public static float time { get { return (float)Host.time; } }
        public static float deltaTime { get { return Host.deltaTime; } }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static void Quit() { Host.quit = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class HideInInspector : Attribute { }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AudioClip : Object { }
    public class Texture : Object { }

    public class Light : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { this.clip = clip; isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    // A perspective camera with a vertical field of view of 60 degrees on the host's screen.
    public class Camera : Behaviour
    {
        public int pixelWidth { get { return Host.width; } }
        public int pixelHeight { get { return Host.height; } }

        public static Camera main
        {
            get
            {
                foreach (GameObject o in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (o.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float half = (float)Math.Tan(Math.PI / 6) * p.z;
            return new Vector3((p.x / (half * pixelWidth / pixelHeight) + 1) * pixelWidth / 2, (p.y / half + 1) * pixelHeight / 2, p.z);
        }
    }

    // Keeps its parameters; a trigger set, or a bool turned true, plays the host's clip of that name.
    public class Animator : Behaviour
    {
        internal Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        internal readonly Dictionary<string, (string, float)[]> clips = new Dictionary<string, (string, float)[]>();

        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool v) && v; }

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            parameters[name] = value;
            if (value && !was) Host.Play(this, clips, name);
        }

        // Left set, so the host can see it was set.
        public void SetTrigger(string name)
        {
            parameters[name] = true;
            Host.Play(this, clips, name);
        }
    }

    // Plays clips by name; playing the clip that is still playing does not rewind it, as in Unity.
    public class Animation : Behaviour
    {
        internal readonly Dictionary<string, (string, float)[]> clips = new Dictionary<string, (string, float)[]>();
        string playing;
        double end;

        public bool IsPlaying(string name) { return name == playing && Host.time < end; }

        public void Play(string name)
        {
            if (IsPlaying(name)) return;
            playing = name;
            end = Host.time + Host.Play(this, clips, name);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    // Loading ends the current scene at the end of the frame, then the host builds the new one.
    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Host.activeScene, buildIndex = Array.IndexOf(Host.sceneNames, Host.activeScene) }; }
        public static void LoadScene(string sceneName) { Host.sceneToLoad = sceneName; }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(Host.sceneNames[sceneBuildIndex]); }
    }
}
