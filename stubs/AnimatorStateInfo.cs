// Stand-in for the engine's AnimatorStateInfo: the playing state's hash and normalized time.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public int fullPathHash { get; internal set; }
        public float normalizedTime { get; internal set; }
    }
}
