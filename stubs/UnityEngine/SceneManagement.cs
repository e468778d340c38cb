// Stand-in of the Unity engine (not Unity itself): the load takes effect at the end of the
// current frame, and the host's SceneBuilder builds the named scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.RequestLoad(sceneName);
        }
    }
}
