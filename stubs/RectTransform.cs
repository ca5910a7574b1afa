// Stand-in for the engine's RectTransform: a UI object's transform with its size.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
