/*
 * Holds the chat room panel's widgets for its controller and forwards the return and send button
 * clicks to that controller's handlers; uictrl must be set before any click.
 */
using UnityEngine;

public class UIViewChatRoomPanel : UIViewBase
{
	public E.UICtrlChatRoomPanel uictrl ;
	 
	public UILabel userName ;
	public UILabel setRoomTime ;
	public UILabel setRoomPerson ;

	public UIInput inputBox ;
	public UILabel inputLable ;

	public UIScrollView ScrollView ;
	public Transform ItemRoot ;
	public UIButton sendButton ;

	public void OnClickReturn()
	{
		uictrl.OnClickReturnHandler () ;
	}

	public void OnClickSendChat()
	{
		uictrl.OnClickSendChatHandler () ;
	}
}
