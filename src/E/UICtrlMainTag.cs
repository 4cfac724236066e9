/*
 * Runs a tab bar of five screens, each a manager UI paired with a button and an icon.
 * ChangeMainTag closes the current screen, re-enables its button and sets its icon to the "1"
 * name. It then opens the chosen screen, disables its button and sets the "2" icon. Open sets the
 * panel depth and swipe target and selects the User tab. Close shuts all five screens and clears
 * the current tab. Other panels reach it through the static Instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;
namespace E 
{
	[UICtrlBaseAttribute]
	public class UICtrlMainTag : UICtrlViewRelateBase<UIViewMainTag>
	{
		/// <summary>
		/// Holds the most recently awakened instance; UICtrlIndexPanel uses it to lift this panel's
		/// depth.
		/// </summary>
		public static UICtrlMainTag Instance;
		private IMainTag _curMainTag;
		/// <summary>
		/// Filled in Init with Dictionary.Add, which throws on a duplicate key, so Init must not
		/// run twice on one instance; None has no entry.
		/// </summary>
		private Dictionary<IMainTag, UIButton> _buttonDic = new Dictionary<IMainTag, UIButton>();
		
		public UICtrlMainTag()
		{
		}
		
		public override void Awake()
		{
			base.Awake();
			Instance = this;
		}
		
		public override void Destroy()
		{
			base.Destroy();
		}
		
		public IMainTag CurMainTag
		{
			get{return _curMainTag;}
		}
		
		
		public override bool Init()
		{
			if(!base.Init())
				return false;
			
			_buttonDic.Add(IMainTag.Manage, _cachedView.ManageButton);
			_buttonDic.Add(IMainTag.Commision, _cachedView.CommisionButton);
			_buttonDic.Add(IMainTag.User, _cachedView.UserButton);
			_buttonDic.Add (IMainTag.Meeting,_cachedView.MeetingButton);
			_buttonDic.Add(IMainTag.Information,_cachedView.InformationButton);
			
			_cachedView.uictrl = this;
			
			return true;
		}
		
		public override bool Open(object value, bool ignoreAnim)
		{
			if(!base.Open(value, ignoreAnim))
				return false;
			// Fixed depth 8 on open; UICtrlIndexPanel later sets it to its own depth plus 2.
			_uiTrans.GetComponent<UIPanel>().depth=8;
			// UserManager is opened here and again by ChangeMainTag on the next line, with a
			// different second argument.
			GUIManager.Instance.OpenUI<UserManager>(null, false);
			OnUserClickHandler();
			// Points the shared swipe recognizer's event messages at this view's object.
			AppManager.Instance.SwipeRecognizer.EventMessageTarget=_cachedView.gameObject;
			return true;
		}
		
		public override bool Close(bool ignoreAnim)
		{
			if(!base.Close(ignoreAnim))
				return false;
			// Close closes every tab screen and resets every icon and the current tab, so the next
			// Open selects the home tab again.
			MaintagRefresh();
			// The ContainsKey check skips the button step when no tab is current.
			if(_buttonDic.ContainsKey(_curMainTag))
				_buttonDic[_curMainTag].isEnabled=true;
			_curMainTag=IMainTag.None;
			return true;
		}

		public void MaintagRefresh()
		{
			GUIManager.Instance.CloseUI<UserManager>(false);
			_cachedView.UserSprite.spriteName="zhuye1";
			GUIManager.Instance.CloseUI<ManageManager>(false);
			_cachedView.ManageSprite.spriteName="User1";
			GUIManager.Instance.CloseUI<CommissionManager>(false);
			_cachedView.CommsionSprite.spriteName="Commision1";
			GUIManager.Instance.CloseUI<MeetingManager>(false);
			_cachedView.MeetingSprite.spriteName="meeting1";
			GUIManager.Instance.CloseUI<InformationManager>(false);
			_cachedView.InformationSprite.spriteName="information1";
		}
		
		public void OnManageClickHandler()
		{
			ChangeMainTag(IMainTag.Manage);
		}
		
		public void OnCommisionClickHandler()
		{
			ChangeMainTag(IMainTag.Commision);
		}
		
		public void OnUserClickHandler()
		{
			ChangeMainTag(IMainTag.User);
		}
		public void OnMeetingClickHandler()
		{
			ChangeMainTag(IMainTag.Meeting);

		}
		public void OnInformationClickHandler()
		{
			ChangeMainTag(IMainTag.Information);
		}
		private void ChangeMainTag(IMainTag tag)
		{
			// Re-selecting the current tab does nothing; its button is disabled anyway.
			if(_curMainTag==tag)
				return;
			
			//close tag
			if(_curMainTag!=IMainTag.None)
			{			
				if(_buttonDic.ContainsKey(_curMainTag))
					_buttonDic[_curMainTag].isEnabled=true;
				     
				switch(_curMainTag)
				{
				case IMainTag.User:
					GUIManager.Instance.CloseUI<UserManager>(false);
					_cachedView.UserSprite.spriteName="zhuye1";
					break;
				case IMainTag.Manage:
					GUIManager.Instance.CloseUI<ManageManager>(false);
					_cachedView.ManageSprite.spriteName="User1";
					break;
				case IMainTag.Commision:
					GUIManager.Instance.CloseUI<CommissionManager>(false);
					_cachedView.CommsionSprite.spriteName="Commision1";
					break;
				case IMainTag.Meeting:
					GUIManager.Instance.CloseUI<MeetingManager>(false);
					_cachedView.MeetingSprite.spriteName="meeting1";
					break;
				case IMainTag.Information:
					GUIManager.Instance.CloseUI<InformationManager>(false);
					_cachedView.InformationSprite.spriteName="information1";
					break;
				}
			}
			
			//open tag
			if( _buttonDic.ContainsKey(tag) )
				_buttonDic[tag].isEnabled=false;
			
			
			switch(tag)
			{
			case IMainTag.User:
				GUIManager.Instance.OpenUI<UserManager>(null, true);
				_cachedView.UserSprite.spriteName="zhuye2";
				break;
			case IMainTag.Manage:
				GUIManager.Instance.OpenUI<ManageManager>(null, true);
				_cachedView.ManageSprite.spriteName="User2";
				break;
			case IMainTag.Commision:
				GUIManager.Instance.OpenUI<CommissionManager>(null, true);
				_cachedView.CommsionSprite.spriteName="Commision2";
				break;
			case IMainTag.Meeting:
				GUIManager.Instance.OpenUI<MeetingManager>(null,true);
				_cachedView.MeetingSprite.spriteName="meeting2";
				break;
			case IMainTag.Information:
				GUIManager.Instance.OpenUI<InformationManager>(null, true);
				_cachedView.InformationSprite.spriteName="information2";
				break;
			}
			
			// The tag is recorded only after both switches have run, so the next change closes
			// this screen.
			_curMainTag=tag;
		}
	}
}
