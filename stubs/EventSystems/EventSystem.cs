// Stand-in for the engine's EventSystem: the current one, if a scene has one.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
    }
}
