// Stands in for Unity's scene loading: the host builds each scene's objects itself.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        private static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Unloads the objects of the scene before, but for those kept by DontDestroyOnLoad.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            active.name = sceneName;
            GameObject.scene.RemoveAll(o => !o.kept);
        }
    }
}
