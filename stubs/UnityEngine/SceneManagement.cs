// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): a load takes effect at the end
// of the frame, in Host.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(int index) => Host.RequestScene(index);
        public static void LoadScene(string name) => Host.RequestScene(Host.SceneIndex(name));
        public static void LoadSceneAsync(string name) => LoadScene(name);
        public static Scene GetActiveScene() => new Scene { name = Host.SceneName(Host.scene) };
    }
}
