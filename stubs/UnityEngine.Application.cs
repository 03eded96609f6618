// Plain stand-in for the Unity engine, written for this project so that its scripts build and run on
// .NET. It is not Unity's code: time, log, application and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double current;
        public static float time => (float)current;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public static class Debug
    {
        // Set by the host: where Debug.Log goes (none by default). Errors always go to standard error.
        public static System.IO.TextWriter output;
        public static void Log(object message) => output?.WriteLine(message);
        public static void LogWarning(object message) => output?.WriteLine("warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("error: " + message);
        public static void LogException(Exception e) { Host.Exceptions.Add(e); Console.Error.WriteLine(e); }
    }

    public static class Application
    {
        public static string dataPath { get; internal set; } = "";
        public static int targetFrameRate = -1;
        public static void Quit() { Host.QuitCalled = true; Debug.Log("Application.Quit"); }
        public static void OpenURL(string url) { Host.OpenedUrls.Add(url); Debug.Log("Application.OpenURL " + url); }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene { public string name { get; internal set; } }

    public static class SceneManager
    {
        internal static string activeName = "";
        // Each load of a scene is numbered, so that two copies of the same scene can be told apart.
        internal static int activeLoad, loads;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        internal static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> pending = new List<(string, LoadSceneMode, AsyncOperation)>();

        public static void LoadScene(string name) => LoadSceneAsync(name, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(int index) => LoadSceneAsync(Host.BuildScenes[index], LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string name) => LoadSceneAsync(name, LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            pending.Add((name, mode, op));
            Host.LoadedScenes.Add(name);
            op.done = () => !pending.Any(p => p.op == op);
            return op;
        }

        // Loads what was asked during the frame, as the engine does before the next one.
        internal static void LoadPending()
        {
            while (pending.Count > 0)
            {
                var (name, mode, op) = pending[0];
                pending.RemoveAt(0);
                if (mode == LoadSceneMode.Single)
                {
                    foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null && g.sceneName != null).ToList())
                        Engine.DestroyNow(g);
                    activeName = name;
                }
                var (previous, previousLoad) = (activeName, activeLoad);
                (activeName, activeLoad) = (name, ++loads);
                Host.Build(Host.SceneContents.TryGetValue(name, out Action build) ? build : () => { });
                if (mode == LoadSceneMode.Additive) (activeName, activeLoad) = (previous, previousLoad);
                sceneLoaded?.Invoke(new Scene { name = name }, mode);
            }
        }

        // Unloads the earliest loaded copy of the scene; objects kept with DontDestroyOnLoad stay. When
        // that was the active scene, the earliest scene still loaded becomes active.
        public static AsyncOperation UnloadSceneAsync(string name)
        {
            var roots = GameObject.all.Where(g => g.transform.parent == null && g.sceneName == name).ToList();
            if (roots.Count == 0) return null;
            int earliest = roots.Min(g => g.sceneLoad);
            foreach (GameObject g in roots.Where(g => g.sceneLoad == earliest)) Engine.DestroyNow(g);
            GameObject first = GameObject.all.Where(g => g.sceneName != null).OrderBy(g => g.sceneLoad).FirstOrDefault();
            if ((activeName, activeLoad) == (name, earliest) && first) (activeName, activeLoad) = (first.sceneName, first.sceneLoad);
            return new AsyncOperation();
        }
    }
}
