// Plain stand-in for the Unity engine, written for this project and not Unity's code: the host's part, what Unity itself
// does around the scripts (step frames, set the data folder, input and screen, register what a
// scene holds and what Resources.Load finds). Used by example/ and tests/.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Host
{
    public static float FrameSeconds = 1f / 60f;
    public static readonly List<string> BuildScenes = new List<string>();
    public static readonly Dictionary<string, Action> SceneContents = new Dictionary<string, Action>();
    public static readonly Dictionary<string, Object> ResourceAssets = new Dictionary<string, Object>();
    public static readonly List<string> LoadedScenes = new List<string>();
    public static readonly List<string> OpenedUrls = new List<string>();
    public static readonly List<Exception> Exceptions = new List<Exception>();
    public static bool QuitCalled;

    public static string DataPath { get => Application.dataPath; set => Application.dataPath = value; }
    public static string ActiveScene => SceneManager.activeName;

    // Everything created inside build gets Awake and OnEnable only when build is over, as in a scene load.
    public static void Build(Action build)
    {
        Engine.deferring++;
        try { build(); }
        finally { Engine.EndDeferring(); }
    }

    public static void StartScene(string name, Action build)
    {
        SceneManager.activeName = name;
        Build(build);
    }

    // Makes an object an asset (a prefab): out of every scene, never found or updated, only copied.
    public static GameObject Prefab(string path, GameObject prefab)
    {
        foreach (GameObject g in Engine.Tree(prefab).ToList())
        {
            GameObject.all.Remove(g);
            Engine.deferred.RemoveAll(b => b.gameObject == g);
        }
        ResourceAssets[path] = prefab;
        return prefab;
    }

    public static void Frame()
    {
        Time.deltaTime = FrameSeconds * Time.timeScale;
        Time.current += Time.deltaTime;
        foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
            if (b && b.isActiveAndEnabled && b.awoken && !b.started) { b.started = true; Engine.Call(b, "Start"); }
        foreach (MonoBehaviour b in Live().ToList()) if (b && b.isActiveAndEnabled && b.started) Engine.Call(b, "Update");
        Engine.RunTimers();
        Engine.RunCoroutines(false);
        foreach (MonoBehaviour b in Live().ToList()) if (b && b.isActiveAndEnabled && b.started) Engine.Call(b, "LateUpdate");
        Engine.RunCoroutines(true);
        Engine.RunDestroyQueue();
        SceneManager.LoadPending();
        Input.EndFrame();
    }

    public static void Frames(int count) { for (int i = 0; i < count; i++) Frame(); }
    public static void Run(float seconds) { double end = Time.current + seconds; while (Time.current < end - 1e-6) Frame(); }

    // Steps frames until the condition holds (network replies arrive on other threads).
    public static bool RunUntil(Func<bool> condition, float maxSeconds = 10f)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(maxSeconds);
        while (!condition())
        {
            if (DateTime.UtcNow > end) return false;
            Frame();
            System.Threading.Thread.Sleep(1);
        }
        return true;
    }

    public static void Reset()
    {
        foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null).ToList()) Engine.DestroyNow(g);
        GameObject.all.Clear();
        Engine.coroutines.Clear();
        Engine.timers.Clear();
        SceneManager.pending.Clear();
        SceneManager.activeName = "";
        BuildScenes.Clear(); SceneContents.Clear(); ResourceAssets.Clear();
        LoadedScenes.Clear(); OpenedUrls.Clear(); Exceptions.Clear();
        QuitCalled = false;
        Time.current = 0; Time.timeScale = 1f;
        Input.Reset();
        Screen.width = 1920; Screen.height = 1080; Screen.fullScreen = true;
    }

    static IEnumerable<MonoBehaviour> Live() => GameObject.all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>());
}
