// Stand-in for NGUI's widgets (UIRect, UIWidget, UILabel, UIBasicSprite, UISprite, UITexture, NGUIText): nothing is drawn; the values the app sets and reads back are kept.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public Transform cachedTransform { get { return transform; } }
}

public class UIWidget : UIRect
{
    public enum Pivot { Top, Bottom }

    public Color color { get; set; } = Color.white;
    public float alpha { get { return color.a; } set { Color c = color; c.a = value; color = c; } }
    public virtual int width { get; set; } = 100;
    public virtual int height { get; set; } = 100;
}

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right }
}

/// <summary>
/// Sized by its text: width is the longest line's characters times fontSize, height the lines times
/// fontSize; colour tags such as [5b5b5bff] and [-] take no room.
/// </summary>
public class UILabel : UIWidget
{
    public string text { get; set; } = "";
    public NGUIText.Alignment alignment { get; set; }
    public int fontSize { get; set; } = 16;

    string[] Lines() { return Regex.Replace(text ?? "", @"\[([0-9a-fA-F]{6}([0-9a-fA-F]{2})?|-)\]", "").Split('\n'); }
    public override int width { get { return Lines().Max(l => l.Length) * fontSize; } }
    public override int height { get { return Lines().Length * fontSize; } }
}

public class UIBasicSprite : UIWidget
{
}

public class UISprite : UIBasicSprite
{
    public string spriteName { get; set; }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture { get; set; }
}
