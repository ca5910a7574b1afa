// Stand-in for the engine's Camera: field of view and depth texture mode; nothing is rendered.
// Camera.main is the active camera tagged "MainCamera".
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
        public DepthTextureMode depthTextureMode { get; set; }

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
        }
    }
}
