// A plain stand-in for Unity's UI text, which is not rebuilt here: it holds the text and draws nothing.
namespace UnityEngine.UI;

public class Text : MonoBehaviour
{
    public string text;
}
