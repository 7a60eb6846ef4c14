// Stand-in for UnityEngine.SceneManagement: LoadScene(n) switches at the end of the frame (every
// root object not marked DontDestroyOnLoad is destroyed, then the Player's builder for scene n
// makes the new scene's root objects); GetActiveScene() names the scene in play.
using StandIn;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(sceneBuildIndex); }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.SceneName(Engine.ActiveScene), buildIndex = Engine.ActiveScene };
        }
    }
}
