// Stand-in for the engine's Sprite: the texture it shows.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
    }
}
