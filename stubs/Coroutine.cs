// Stand-in for the engine's Coroutine: runs an IEnumerator step by step, resuming the next frame
// after `yield return null` or once a WaitForSeconds (scaled) or WaitForSecondsRealtime has passed.
using System.Collections;

namespace UnityEngine
{
    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal bool done;
        IEnumerator routine;
        int yieldFrame;
        float resumeTime;
        bool realtime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            yieldFrame = Engine.frameCount;
            realtime = routine.Current is WaitForSecondsRealtime;
            resumeTime = realtime ? Time.unscaledTime + ((WaitForSecondsRealtime)routine.Current).waitTime
                : Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
        }

        internal bool Ready()
        {
            return Engine.frameCount > yieldFrame && (realtime ? Time.unscaledTime : Time.time) >= resumeTime;
        }
    }
}
