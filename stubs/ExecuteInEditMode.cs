// Stand-in for the engine's ExecuteInEditMode attribute: there is no editor here.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class ExecuteInEditMode : System.Attribute
    {
    }
}
