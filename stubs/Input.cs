// Stand-in for the engine's Input. The host sets the touches and keys with SetTouches and SetKey;
// after a frame an ended touch is gone and a began or moved one is stationary.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        static Touch[] currentTouches = new Touch[0];
        static HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
        static HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();

        public static int touchCount
        {
            get { return currentTouches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return currentTouches[index];
        }

        public static bool GetKey(KeyCode key)
        {
            return heldKeys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressedKeys.Contains(key);
        }

        public static void SetTouches(params Touch[] touches)
        {
            currentTouches = touches;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down && heldKeys.Add(key))
            {
                pressedKeys.Add(key);
            }
            else if (!down)
            {
                heldKeys.Remove(key);
            }
        }

        internal static void EndFrame()
        {
            pressedKeys.Clear();
            currentTouches = currentTouches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => new Touch { phase = TouchPhase.Stationary, position = t.position }).ToArray();
        }

        internal static void Clear()
        {
            currentTouches = new Touch[0];
            heldKeys.Clear();
            pressedKeys.Clear();
        }
    }
}
