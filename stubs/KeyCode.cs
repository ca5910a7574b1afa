// Stand-in for the engine's KeyCode: the keys the scripts read.
namespace UnityEngine
{
    public enum KeyCode
    {
        Space = 32,
        RightArrow = 275,
        LeftArrow = 276
    }
}
