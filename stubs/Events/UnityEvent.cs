// Stand-in for the engine's UnityEvent: listeners added in code, invoked in order.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction call)
        {
            listeners += call;
        }

        public void RemoveListener(UnityAction call)
        {
            listeners -= call;
        }

        public void Invoke()
        {
            if (listeners != null)
            {
                listeners();
            }
        }
    }
}
