// A stand-in for the Unity engine: scene loading, and the GUI calls that draw nothing, as there is
// no renderer. The engine's part fills the scene table and builds each scene's objects in code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class GUI
    {
        public static Color color;

        public static void DrawTexture(Rect position, Texture2D image)
        {
        }
    }

    public class Texture2D
    {
        public static readonly Texture2D whiteTexture = new Texture2D();
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height)
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>
        /// Builds each scene by name; filled by the engine's part.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, then builds the scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (!scenes.TryGetValue(sceneName, out Action build))
            {
                throw new ArgumentException("Scene '" + sceneName + "' is not in the build");
            }

            foreach (GameObject gameObject in Engine.objects.Where(o => !o.kept).ToList())
            {
                Engine.Remove(gameObject);
            }

            active.name = sceneName;
            Debug.Log("Scene " + sceneName + " loaded");
            build();
        }
    }
}
