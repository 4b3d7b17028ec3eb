// Stand-in for TextMesh Pro: a UI text that holds its string.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
