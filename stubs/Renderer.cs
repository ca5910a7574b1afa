// Stand-in for the engine's Renderer: its own Material and its bounds (a unit cube at the
// transform, scaled); nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material ownMaterial;

        public Material material
        {
            get { return ownMaterial ?? (ownMaterial = new Material()); }
            set { ownMaterial = value; }
        }

        public Bounds bounds
        {
            get { return new Bounds(transform.position, transform.lossyScale); }
        }
    }
}
