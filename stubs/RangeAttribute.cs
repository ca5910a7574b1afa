// Stand-in for the engine's RangeAttribute: editor information only.
namespace UnityEngine
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class RangeAttribute : System.Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
