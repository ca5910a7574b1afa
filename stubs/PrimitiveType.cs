// Stand-in for the engine's PrimitiveType.
namespace UnityEngine
{
    public enum PrimitiveType
    {
        Sphere = 0,
        Cube = 3
    }
}
