/*
 * Login screen controller. Open clears the three inputs, and OnLoginHandler shows a message if any
 * of them is empty. Otherwise it stores a device-based id and sends the team account, user and
 * password to HttpNetworkManager.
 */
using UnityEngine;

namespace E 
{
	[UICtrlBaseAttribute]
	public class UICtrlLogin:UICtrlViewRelateBase<UIViewLogin>
	{
		public UICtrlLogin()
		{

		}
		
		public override void Awake()
		{
			base.Awake();
		}
		
		public override bool Open(object value, bool ignoreAnim = false)
		{
			if(!base.Open(value, ignoreAnim))
				return false;
			
			OnResettingClickHandler();
			
			return true;
		}
		
		public override bool Close(bool ignoreAnim = false)
		{
			if(!base.Close(ignoreAnim))
				return false;
			
			return true;
		}
		
		public override void Destroy()
		{
			base.Destroy();
		}
		
		public override bool Init()
		{
			if(!base.Init())
				return false;
			
			_cachedView.uictrl = this;	
			return true;
		}
		
		public void OnLoginHandler()
		{
			if(string.IsNullOrEmpty(_cachedView.teamAccount.value)||string.IsNullOrEmpty(_cachedView.userInput.value)||string.IsNullOrEmpty(_cachedView.passwordInput.value))
			{
				UITipsManager.Instance.ShowMsg("输入内容不能为空");
			}
			else{
				SaveUidPhone();
				HttpNetworkManager.Instance.SendLoginClick (_cachedView.teamAccount.value, _cachedView.userInput.value, _cachedView.passwordInput.value);
			}
			
		}
		public  void SaveUidPhone()
		{
			// Returns without saving when the team account is null or the user is empty; when
			// called from OnLoginHandler, both are already non-empty.
			if(_cachedView.teamAccount.value==null||_cachedView.userInput.value==string.Empty) return;
			string tempid;
			// Identifiers longer than 20 characters keep only the part from index 18 on, so a
			// 40-character identifier contributes 22 characters before the team account and user
			// are appended.
			if(SystemInfo.deviceUniqueIdentifier.Length>20)
			{
				tempid=SystemInfo.deviceUniqueIdentifier.Substring(18,SystemInfo.deviceUniqueIdentifier.Length-18)+_cachedView.teamAccount.value+_cachedView.userInput.value;
			}
			else
			{
				tempid=SystemInfo.deviceUniqueIdentifier+_cachedView.teamAccount.value+_cachedView.userInput.value;
			}
			// The same id is cached locally and handed to HttpNetworkManager.Uid.
			LocalCacheManager.SaveLocalInfo("UUIDPHone",tempid);
			HttpNetworkManager.Instance.Uid=tempid;
		}
		public void OnResettingClickHandler()
		{
			_cachedView.teamAccount.value=string.Empty;
			_cachedView.userInput.value=string.Empty;
			_cachedView.passwordInput.value=string.Empty;
			
		}

	}
}
