// Stand-in for TextMeshPro: StoryGui names its namespace and calls nothing in it, so it holds one
// empty type.
namespace TMPro
{
    public class TextMeshProUGUI
    {
    }
}
