// Stand-in for the engine's SceneManager. Scenes hold no content here: a load, at the end of the
// frame, destroys every root object not kept with DontDestroyOnLoad and makes that scene active.
// The host names the build list with SetBuildScenes.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static string[] buildScenes = new string[0];
        static int activeIndex;
        static int requestedIndex = -1;

        public static void SetBuildScenes(params string[] names)
        {
            buildScenes = names;
            activeIndex = 0;
            requestedIndex = -1;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = buildScenes.Length > 0 ? buildScenes[activeIndex] : "", buildIndex = activeIndex };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            requestedIndex = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            requestedIndex = Array.IndexOf(buildScenes, sceneName);
        }

        internal static void LoadRequested()
        {
            if (requestedIndex < 0)
            {
                return;
            }
            foreach (GameObject root in Engine.objects.Where(o => o.transform.parent == null && !o.persistent).ToArray())
            {
                Engine.DestroyNow(root);
            }
            activeIndex = requestedIndex;
            requestedIndex = -1;
        }
    }
}
