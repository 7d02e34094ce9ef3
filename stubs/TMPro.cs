// Stand-in for TextMeshPro (TMPro): a label and an input field, each only holding its text.
namespace TMPro
{
    public class TextMeshProUGUI
    {
        public string text = "";
    }

    public class TMP_InputField
    {
        public string text = "";
    }
}
