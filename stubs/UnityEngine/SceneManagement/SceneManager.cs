// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// A load asked for in a frame happens at the end of that frame (see Host).
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.RequestLoad(sceneName);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Host.RequestLoad(Host.SceneName(sceneBuildIndex));
        }

        public static Scene GetActiveScene()
        {
            return Host.ActiveScene;
        }
    }
}
