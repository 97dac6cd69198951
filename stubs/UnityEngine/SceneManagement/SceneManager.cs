// Stand-in for Unity's SceneManager (UnityEngine.SceneManagement): one scene; loading another clears the roots not kept on load.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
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
        }

        public static void LoadScene(int sceneBuildIndex) => LoadScene("Scene" + sceneBuildIndex);
    }
}
