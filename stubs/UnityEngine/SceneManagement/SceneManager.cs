// Stand-in for Unity's SceneManager (UnityEngine.SceneManagement): one scene; loading another clears the roots not kept on load.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }

        public bool IsValid() => true;
    }

    public static class SceneManager
    {
        private static Scene active = new Scene { name = "Main", buildIndex = 0 };
        public static Scene GetActiveScene() => active;

        // Destroys every root not marked DontDestroyOnLoad; the new scene has no objects of its own.
        public static void LoadScene(string sceneName)
        {
            System.Console.Out.WriteLine("LoadScene: " + sceneName);
            foreach (GameObject root in PlayerLoop.roots.ToList())
            {
                if (!root.keepOnLoad)
                {
                    Object.DestroyImmediate(root);
                }
            }
            active = new Scene { name = sceneName, buildIndex = active.buildIndex + 1 };
        }

        public static void LoadScene(int sceneBuildIndex) => LoadScene("Scene" + sceneBuildIndex);
    }
}
