// Stand-in for TextMeshPro's TextMeshProUGUI: a label that keeps its text.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}
