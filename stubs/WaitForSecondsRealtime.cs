// Stand-in for the engine's WaitForSecondsRealtime: a coroutine waits this long in unscaled time.
namespace UnityEngine
{
    public class WaitForSecondsRealtime
    {
        public float waitTime { get; set; }

        public WaitForSecondsRealtime(float time)
        {
            waitTime = time;
        }
    }
}
