using UnityEngine;
using E;

/// <summary>
/// View for the in-app browser screen; its controller wires itself into UICtrl during Init, so the
/// close button does nothing before that.
/// </summary>
public class UIViewUniWebView : UIViewBase
{
	public UICtrlUniWebView UICtrl;
	/// <summary>
	/// 标题
	/// </summary>
	public UILabel TitleLabel;

	/// <summary>
	/// 关闭
	/// </summary>
	public void OnCloseClickHandler()
	{
		this.UICtrl.CloseWebHandler();
	}
}
