// Stand-in for the engine's DepthTextureMode.
namespace UnityEngine
{
    public enum DepthTextureMode
    {
        None = 0,
        Depth = 1
    }
}
