/*
 * Personal-centre view with no widget references or handlers of its own.
 */
using UnityEngine;

/// <summary>
/// 个人中心界面
/// </summary>
public class UIViewInformationManager : UIViewBase
{
    
    public UIViewInformationManager()
    {

    }
}
