// Stand-in for the engine's ContextMenu: editor information only.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class ContextMenu : System.Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }
}
