// Stand-in for UnityEngine.TextMesh (3D text): it keeps the text and colour the code sets; nothing is drawn.
namespace UnityEngine
{
    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }
}
