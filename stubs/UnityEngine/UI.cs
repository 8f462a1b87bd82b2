// Stand-in for Unity's UI components: Text, Image and InputField hold what a player would see or
// type; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1;
        public Sprite sprite;
    }

    public class InputField : Component
    {
        public string text = "";
    }
}
