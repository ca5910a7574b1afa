// Stand-in for the engine's UI RawImage: the texture it shows.
namespace UnityEngine.UI
{
    public class RawImage : Graphic
    {
        public Texture texture { get; set; }
    }
}
