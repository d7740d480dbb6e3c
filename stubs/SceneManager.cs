// Stand-in for Unity's UnityEngine.SceneManagement: loads a scene of the host's list at the end of the frame.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    public static class SceneManager
    {
        internal static int active = -1;

        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;

        public static void LoadScene(string sceneName) => LoadScene(Engine.Scenes.FindIndex(s => s.Key == sceneName));

        public static Scene GetActiveScene() =>
            new Scene { buildIndex = active, name = active < 0 ? null : Engine.Scenes[active].Key };
    }
}
