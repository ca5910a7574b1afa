// Stand-in for the engine's Collider: physics is not simulated; the host sends the trigger
// messages where two objects meet.
namespace UnityEngine
{
    public class Collider : Component
    {
    }
}
