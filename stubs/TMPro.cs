// Stand-in for TextMeshPro (TMPro): a UI text that holds its string.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}
