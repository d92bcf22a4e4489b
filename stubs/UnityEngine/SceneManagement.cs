// Stand-in for Unity's engine: scenes. There are no scene files: loading one empties the current scene.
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
        // The build's scenes, in the order they are first loaded; the host's scene is the first.
        static readonly List<string> scenes = new List<string> { "Level" };
        static int active;

        public static Scene GetActiveScene() => new Scene { name = scenes[active], buildIndex = active };

        public static void LoadScene(string sceneName)
        {
            if (!scenes.Contains(sceneName)) scenes.Add(sceneName);
            LoadScene(scenes.IndexOf(sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            active = sceneBuildIndex;
            Engine.Clear();
        }
    }
}
