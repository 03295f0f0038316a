// Stand-in for the game engine's scene loading, not the engine itself.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene built under that name replaces the loaded one at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.next = sceneName;
        }
    }
}
