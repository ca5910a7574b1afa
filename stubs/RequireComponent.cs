// Stand-in for the engine's RequireComponent: AddComponent adds the required type first.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : System.Attribute
    {
        public System.Type requiredType;

        public RequireComponent(System.Type requiredComponent)
        {
            requiredType = requiredComponent;
        }
    }
}
