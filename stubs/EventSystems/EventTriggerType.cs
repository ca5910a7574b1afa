// Stand-in for the engine's EventTriggerType: the pointer events used here.
namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerDown = 2,
        PointerUp = 3
    }
}
