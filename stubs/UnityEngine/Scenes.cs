// Stand-in for Unity's scene manager: scenes are methods the host registers that build the
// scene's objects; a load unloads every object not kept by DontDestroyOnLoad, then builds.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Scene active;
        static readonly List<(string name, AsyncOperation op, int frames)> loads = new List<(string, AsyncOperation, int)>();

        /// <summary>Host: registers the method that builds a scene.</summary>
        public static void Register(string name, Action build) => scenes[name] = build;
        internal static void Reset() { loads.Clear(); active = default; }

        public static Scene GetActiveScene() => active;

        /// <summary>Loads at once when called by the host; from a script, at the next frame, as in Unity.</summary>
        public static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            loads.Add((name, new AsyncOperation(), 0));
        }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            if (!scenes.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return null; }
            var op = new AsyncOperation();
            loads.Add((name, op, 3));
            return op;
        }

        internal static void ProcessLoads()
        {
            for (int i = 0; i < loads.Count; i++)
            {
                var (name, op, frames) = loads[i];
                if (frames > 0) { op.progress = Math.Min(0.9f, op.progress + 0.3f); loads[i] = (name, op, frames - 1); continue; }
                loads.RemoveAt(i);
                Load(name);
                op.progress = 1; op.isDone = true;
                return;
            }
        }

        /// <summary>Host: unloads the current scene and builds the named one now.</summary>
        public static void Load(string name)
        {
            Engine.UnloadScene();
            active = new Scene { name = name };
            Engine.Build(scenes[name]);
        }
    }
}
