// Stand-in for the engine's UI Text: the text it shows.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text { get; set; }
    }
}
