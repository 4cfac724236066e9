/*
 * Holds the widgets for one sent chat message row.
 */
using UnityEngine;

public class UIViewItemMineSendMsg : UIItemBase 
{
	public E.UICrlItemMineSendMsg uictrl ;
	public UILabel userName ;
	public UISprite head ;
	public UISprite chatBg ;
	public UILabel chatContent ;
}
