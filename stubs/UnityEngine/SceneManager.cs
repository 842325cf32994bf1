// A plain stand-in for the Unity engine's scene loading.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    // Carried out at the end of the frame.
    public static void LoadScene(string sceneName)
    {
        Engine.pending = sceneName;
    }
}
