// Stand-in for Unity's UI module (UnityEngine.UI), not the module itself: the widgets' state only,
// nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
        public Font font;
    }

    public class Image : Behaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public float fillAmount = 1f;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
        public bool interactable = true;
    }
}
