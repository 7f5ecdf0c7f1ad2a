// Plain stand-in of the Unity engine (not Unity): UI parts - Text, Image, Button.
namespace UnityEngine.UI;

public class Text : Behaviour
{
    public string text { get; set; } = "";
    public Font font { get; set; }
}

public class Image : Behaviour
{
    public float fillAmount { get; set; } = 1;
    public Color color { get; set; } = Color.white;
}

public class Button : Behaviour { }
