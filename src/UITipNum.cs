/*
 * Red-dot badge showing a count. Setting a positive value shows the badge with that number, while
 * zero or less hides it and blanks the label. Reading the value parses the label back, and an
 * empty label counts as 0.
 */
using UnityEngine;

/// <summary>
/// 界面提示红点(OK)
/// </summary>
public class UITipNum : MonoBehaviour
{
    public UILabel TishiLabel;
    public UISprite bg;

    public int Tishi
    {
        get
        {
            // int.Parse throws if the label holds anything but an integer.
            return string.IsNullOrEmpty(TishiLabel.text) ? 0 : int.Parse(TishiLabel.text);
        }
        set
        {
            if (value > 0)
            {
                gameObject.SetActive(true);
                TishiLabel.text = value.ToString();
            }
            else
            {
                gameObject.SetActive(false);
                TishiLabel.text = string.Empty;
            }
        }
    }
}
