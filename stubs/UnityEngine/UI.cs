// Stand-in for UnityEngine.UI: the widgets hold their state (the hosting program prints the Texts); nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    /// <summary>
    /// Unity's Button also has an onClick event; this one has none.
    /// </summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
