// Stand-in for the engine's UnityEvent<T0>: listeners with one argument, invoked in order.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent<T0>
    {
        UnityAction<T0> listeners;

        public void AddListener(UnityAction<T0> call)
        {
            listeners += call;
        }

        public void Invoke(T0 arg0)
        {
            if (listeners != null)
            {
                listeners(arg0);
            }
        }
    }
}
