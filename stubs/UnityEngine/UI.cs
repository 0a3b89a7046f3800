// Stand-in for Unity's UI (UnityEngine.UI): the widgets keep their values; Host's show prints them.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color;
        public int fontSize = 14;
    }

    public class Image : Component
    {
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
    }

    public class InputField : Component
    {
        public string text = "";
    }
}
