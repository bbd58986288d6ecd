// Stand-in for the game engine's scene loading (UnityEngine.SceneManagement). There are no scene
// files here: loading ends the current scene's objects and makes the named scene the active one.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            Engine.Unload();
            active = new Scene { name = sceneName };
            Debug.Log("LoadScene: " + sceneName);
        }
    }
}

// Imported by the scripts but unused.
namespace UnityEngine.Events { }
namespace UnityEngine.UI { }
