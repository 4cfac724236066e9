/*
 * Message panel view holding labels, the scroll view, the item root and the return button. Each of
 * its four click methods forwards to the matching handler on uictrl, which must be assigned.
 */
using UnityEngine;
using E;




public class UIViewMyMessagePanel : UIViewBase
{
	public UICtrlMyMessagePanel   uictrl;
	public	UILabel 	 HaveGet;
	public	UILabel 	 HaveSend;
	public	GameObject	 ShorLine;
	public	UIScrollView ScrollView;
	public Transform ItemRoot;
	public	UISprite     bg;
	public Transform ReturnButton;
	
	public void OnClickHaveGet()
	{
		uictrl.OnClickHaveGetHandler();
	}
	
	public void OnClickHaveSend()
	{
		uictrl.OnClickHaveSendHandler();
	}
	
	public void OnClickSetMessageInfo()
	{
		uictrl.OnClickSetMessageInfoHandler();
	}
	
	public void OnReturnClickHandler()
	{
		uictrl.OnReturnClickHandler();
	}
}
