// Stand-in for the engine's Application: Quit raises quitting; the host decides what follows.
namespace UnityEngine
{
    public static class Application
    {
        public static event System.Action quitting;

        public static void Quit()
        {
            if (quitting != null)
            {
                quitting();
            }
        }
    }
}
