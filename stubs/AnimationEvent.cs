// Stand-in for the engine's AnimationEvent: a method called at a time in a clip.
namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time { get; set; }
        public int intParameter { get; set; }
        public string functionName { get; set; }
    }
}
