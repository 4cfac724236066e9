/*
 * Draws one chat bubble row. Setting Msg redraws the row. When the sender matches the logged-in
 * user, the name, avatar and bubble are laid out on the right in green; otherwise they go on the
 * left in white. The bubble width comes from a per-character estimate in CalculateWidth, and
 * Height reports the resulting background height so the chat room can stack rows.
 */
using System;
using Game;
using UnityEngine;

namespace E
{
	public class UICrlItemMineSendMsg:UICtrlViewItemBase<UIViewItemMineSendMsg>
    {
		#region 属性字段区
		private IChatMsgInfo _msg;
		public IChatMsgInfo Msg
		{
			get 
			{
				return _msg;
			}
			set
			{
				_msg = value;
				UpdateItem();
			}
		}
		/// <summary>
		/// Only meaningful after Msg is assigned, since UpdateItem sets chatBg.height from the
		/// label height plus 34.
		/// </summary>
		public int Height
		{
			get{ return _cachedView.chatBg.height;}
		}
		#endregion
		public override bool Init (Transform parent, Vector3 pos)
		{
			if(!base.Init(parent,pos))
				return false;
			_cachedView.uictrl = this;
			return true;
		}
		/// <summary>
		/// Estimates the rendered width from character classes instead of measuring. Uppercase A-Z
		/// counts as 22/36 of fontSize, lowercase and digits as 20/36, and every other character as
		/// a full fontSize. At 36, "Ab1" gives 22+20+20 = 62, and three CJK characters give 108.
		/// Any fraction is truncated on return.
		/// </summary>
		int CalculateWidth(string str, float fontSize)
		{
			float realWidth = 0; 
			for (int i = 0; i < str.Length; i++)
			{ 
				if (str[i] >= 'A' && str[i] <= 'Z')
				{ 
					realWidth += fontSize * 22/36; 
				} 
				else if (str[i] >= 'a' && str[i] <= 'z')
				{ 
					realWidth += fontSize * 20/36; 
				} 
				else if (str[i] >= '0' && str[i] <= '9')
				{ 
					realWidth += fontSize * 20/36; 
				} 
				else
				{ 
					realWidth += fontSize; 
				} 
			} 
			return (int)realWidth; 
		} 
		void UpdateItem()
		{
			if(_msg != null)
			{
				_cachedView.chatContent.text = "[333333ff]" + _msg.chatConten;

				int width = CalculateWidth(_msg.chatConten,36);
				_cachedView.chatContent.alignment = width > 400 ? NGUIText.Alignment.Left : NGUIText.Alignment.Center;
				// Widths of 400 or more cap the background at 440; narrower text gets 40 of
				// padding, so 62 becomes 102.
				_cachedView.chatBg.width = width>=400 ? 440 : width+40;
				// An ordinal, case-sensitive comparison of the sender name with the logged-in user
				// name decides which side the row is drawn on.
				if(String.Equals(_msg.userName,AppManager.Instance.UserData.UserName))
				{
					_cachedView.userName.text = "我";
					_cachedView.userName.transform.localPosition = Vector3.right * (330- _cachedView.userName.width*0.5f);
					_cachedView.head.color = new Color(33f/255f,221f/255f,104f/255f);
					// Mirroring the head on x flips the avatar to face the other way for own
					// messages.
					_cachedView.head.transform.localScale = new Vector3(-1f,1f,1f);
					_cachedView.head.transform.localPosition = Vector3.left * (_cachedView.userName.width*0.5f + _cachedView.head.width*0.5f);
					_cachedView.chatContent.transform.localPosition = new Vector3(0, -17,0);
					_cachedView.chatBg.color = new Color(33f/255f,221f/255f,104f/255f);
					_cachedView.chatBg.height = _cachedView.chatContent.height +34;
					// The bubble sits beside the avatar, offset by half its own width minus 5 so
					// it slightly overlaps the head, and 38 above the name row.
					_cachedView.chatBg.transform.localPosition = Vector3.left * (_cachedView.userName.width*0.5f+_cachedView.head.width+_cachedView.chatBg.width*0.5f-5) + Vector3.up * 38;
					// The name label's collider spans the 660-wide row and the bubble height plus
					// 20. Its centre is shifted back from the label to the row middle, so touches
					// anywhere on the row reach it.
					_cachedView.userName.GetComponent<BoxCollider>().size = new Vector2(660,_cachedView.chatBg.height + 20);
					_cachedView.userName.GetComponent<BoxCollider>().center = new Vector2(-330+_cachedView.userName.width*0.5f,-_cachedView.chatBg.height*0.5f+38-10);
				}
				else
				{
					_cachedView.userName.text = _msg.userName;
					_cachedView.userName.transform.localPosition = Vector3.left * (330 - _cachedView.userName.width*0.5f);
					_cachedView.head.color = new Color(1,1,1);
					_cachedView.head.transform.localScale = new Vector3(1,1,1);
					_cachedView.head.transform.localPosition = Vector3.right * (_cachedView.userName.width*0.5f + _cachedView.head.width*0.5f);
					_cachedView.chatContent.transform.localPosition = new Vector3(0, -17,0);
					_cachedView.chatBg.color = new Color(1,1,1);
					_cachedView.chatBg.height = _cachedView.chatContent.height +34;
					_cachedView.chatBg.transform.localPosition = Vector3.right * ( _cachedView.userName.width*0.5f+_cachedView.chatBg.width*0.5f+_cachedView.head.width-5) + Vector3.up * 38;
					_cachedView.userName.GetComponent<BoxCollider>().size = new Vector2(660,_cachedView.chatBg.height + 20);
					_cachedView.userName.GetComponent<BoxCollider>().center = new Vector2(330-_cachedView.userName.width*0.5f,-_cachedView.chatBg.height*0.5f+38-10);
				}
			}
		}
    }
}
