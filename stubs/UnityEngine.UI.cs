// A stand-in for the Unity engine's UI and scene manager, not the real thing.
namespace UnityEngine.UI
{
    public class Image : Behaviour { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
