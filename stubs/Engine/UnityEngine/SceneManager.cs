// Stand-in for the engine's scene loading: there are no scene files; a load only records the
// scene's name, and what the scene would start, the game's own code starts.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene _active;

        public static Scene GetActiveScene()
        {
            return _active;
        }

        public static void LoadScene(string sceneName)
        {
            _active = new Scene { name = sceneName };
            Debug.Log("Scene loaded: " + sceneName);
        }
    }
}
