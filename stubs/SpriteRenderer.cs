// Stand-in for the engine's SpriteRenderer: its colour; nothing is drawn.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }
}
