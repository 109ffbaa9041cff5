// Stand-in for UnityEngine.SceneManagement. Scenes are not files here: the hosting program adds each one, in
// build order, with the code that builds it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

        public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

        public static Scene GetSceneByName(string name)
        {
            return new Scene { name = name, buildIndex = scenes.FindIndex(s => s.name == name) };
        }

        public static void LoadScene(string sceneName)
        {
            int index = GetSceneByName(sceneName).buildIndex;
            Console.WriteLine("[scene] " + sceneName);
            Engine.LoadScene(index, scenes[index].build);
        }

        public static void LoadSceneAsync(string sceneName) { Engine.pending = () => LoadScene(sceneName); }
    }
}
