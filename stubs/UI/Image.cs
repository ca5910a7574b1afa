// Stand-in for the engine's UI Image: the sprite it shows.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }
}
