// Plain stand-in for the Unity engine, written for this project so that its scripts build and run on
// .NET. It is not Unity's code: no rendering, audio output, physics or animation playback; these
// components keep the state that the scripts set and read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    // A blank placeholder with a size.
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>
        /// The pivot argument is dropped and not stored, while Unity keeps it as the sprite's
        /// pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
    }

    public class Material : Object { public Color color = Color.white; }
    public class AudioClip : Object { public float length = 1f; }
    public class AnimationClip : Object { }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime { get; internal set; }
        public bool IsName(string name) => state == name;
    }

    // Records what the scripts ask of it; the host moves normalizedTime and calls animation events.
    public class Animator : Behaviour
    {
        public string currentState = "";
        public float normalizedTime;
        public float speed = 1f;
        public readonly List<string> triggers = new List<string>();
        public void Play(string state) => Play(state, -1, 0f);
        public void Play(string state, int layer) => Play(state, layer, 0f);
        /// <summary>
        /// The state and time change at once, so GetCurrentAnimatorStateInfo reports the new state
        /// straight away; Unity applies Play on the animator's next update and reports the old
        /// state until then.
        /// </summary>
        public void Play(string state, int layer, float normalizedTime) { currentState = state; this.normalizedTime = normalizedTime; }
        public void SetTrigger(string name) => triggers.Add(name);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { state = currentState, normalizedTime = normalizedTime };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        double startedAt = double.NaN;
        public bool isPlaying => !double.IsNaN(startedAt) && clip != null && Time.current - startedAt < clip.length;
        public void Play() => startedAt = Time.current;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Behaviour { public Material material; }

    public class LineRenderer : Behaviour
    {
        Vector3[] points = new Vector3[0];
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetPositions(Vector3[] positions) { for (int i = 0; i < Math.Min(positions.Length, points.Length); i++) points[i] = positions[i]; }
        public Vector3 GetPosition(int index) => points[index];
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour { public RenderMode renderMode; public Camera worldCamera; }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
        public static bool fullScreen = true;
    }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5f;
        public float aspect => Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // A plain mapping: the screen spans the orthographic view around the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // The full screen and world axes are used, ignoring rect and any rotation, unlike
            // Unity, which maps through the viewport rect and the camera's transform. With size 5
            // on a 1920 by 1080 screen, h = 10 and w = 10 × 1.778 = 17.78, so p.x = 1920 lands
            // 8.89 right of the camera.
            float h = orthographicSize * 2, w = h * aspect;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * w, c.y + (p.y / Screen.height - 0.5f) * h, c.z + p.z);
        }
    }

    public enum KeyCode { None, A, L, Escape, Space, Return }

    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; set; }

        // Host side: the state for the next frame.
        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed && !held[button]) down[button] = true;
            if (!pressed && held[button]) up[button] = true;
            held[button] = pressed;
        }
        public static void PressKey(KeyCode key) => keysDown.Add(key);
        public static void SetAxis(string name, float value) => axes[name] = value;

        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;

        internal static void EndFrame() { Array.Clear(down); Array.Clear(up); keysDown.Clear(); }
        internal static void Reset() { EndFrame(); Array.Clear(held); axes.Clear(); mousePosition = Vector3.zero; }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public static class Resources
    {
        public static Object Load(string path) => Host.ResourceAssets.TryGetValue(path, out Object o) ? o : null;
        public static T Load<T>(string path) where T : Object => Load(path) as T;
    }

    public class AssetBundle : Object
    {
        // A bundle named after the file when it exists, none otherwise.
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
            => new AssetBundleCreateRequest { assetBundle = System.IO.File.Exists(path) ? new AssetBundle { name = System.IO.Path.GetFileName(path) } : null };
        public void Unload(bool unloadAllLoadedObjects) => destroyed = true;
    }

    public class AssetBundleCreateRequest : AsyncOperation { public AssetBundle assetBundle { get; internal set; } }
}
