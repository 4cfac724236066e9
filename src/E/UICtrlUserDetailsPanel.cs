/*
 * Shows one user's details: account fields, contact info with a placeholder when blank, counts,
 * and wrapping rows of tag items under a resizable top background. On Open it reads
 * ManageData.OtherUser and fills the view. The "UpdateUserTagsPanel" broadcast resets the layout
 * and redraws from the stored data. Each time tags wrap to a new line, UpdateUserDetailPanel grows
 * the top background by 90 and shifts the sections below it. Those shifts add up, so the base
 * layout has to be restored before a redraw, as UpdatePanel and Close do through UpdatePosition.
 */
using UnityEngine;
using System.Collections.Generic;

namespace E
{
	[UICtrlBase]
	public class UICtrlUserDetailsPanel : UICtrlViewRelateBase<UIViewUserDetailsPanel>
	{
		private IUserInfo _data;
		string teamId;
		public UIItemPool<UICtrlItemTag> itemTagPool = new UIItemPool<UICtrlItemTag>();
		public Vector3 pos; 
		/// <summary>
		/// OnUpdateUserDetails places the add-tag sprite relative to the last entry of this list.
		/// </summary>
		public List<UICtrlItemTag> tagItems = new List<UICtrlItemTag> ();

		public UICtrlUserDetailsPanel()
		{
		}
		
		public override void Awake()
		{
			base.Awake();
			AddListener ("UpdateUserTagsPanel", UpdatePanel);
		}

		public override bool Init()
		{
			if (!base.Init())
			{
				return false;
			}
			_uiTrans.parent = ManageManager.Instance.UITrans;
			
			_cachedView.uictrl = this;

			return true;
		}
		
		public override bool Open(object value, bool ignoreAnim)
		{
			if (!base.Open(value, ignoreAnim))
			{
				return false;
			}
			// Resets the top background to its base height; each line wrap during this open adds
			// 90 to it.
			_cachedView.topBg.height = 640;
			_data = AppManager.Instance.ManageData.OtherUser;
			if (_data != null) {
				OnUpdateUserDetails (_data);
			}
			return true;
		}
		
		public override bool Close(bool ignoreAnim = false)
		{
			if (!base.Close(ignoreAnim))
			{
				return false;
			}
			UpdatePosition ();
			AppManager.Instance.ManageData.SendGetMyOtherUser (null);
			return true;
		}
		
		public override void Update()
		{
			base.Update();
			if (_uiPanel == null || !_isOpen)
			{
				return;
			}
		}

		/// <summary>
		/// Restores the base positions and height that UpdateUserDetailPanel's shifts build on.
		/// </summary>
		public void UpdatePosition(){
			_cachedView.addTipSprite.transform.localPosition = new Vector3 (166, -2.0f, 0);
			_cachedView.accTelTimeAccAcc.transform.localPosition = Vector3.zero;
			_cachedView.middleBg.transform.localPosition = new Vector3 (0, -20.0f, 0);
			_cachedView.middleBg_1.transform.localPosition = new Vector3 (0, -240.0f, 0);
			_cachedView.buttomBg.transform.localPosition = new Vector3 (0, -560.0f, 0);
			_cachedView.topBg.height = 640;
		}
		
		public void OnUpdateUserDetails(IUserInfo info)
		{
			if (!_isInit || !_isOpen)
			{
				return;
			}
			if (info != null) {
				_data = info;
				AppManager.Instance.ManageData.CurUserAccount = _data.userAccount;
				_cachedView.UserAccount.text = _data.userAccount;
				_cachedView.UserName.text = _data.userName;
				_cachedView.UserPhone.text = _data.userPhone;
				_cachedView.UserGradeSprite.spriteName = _data.userGrade;
				_cachedView.UserGrade.text = _data.userGrade;
				// With no tags, the empty box is shown and every pooled tag item is hidden.
				if(_data.tags.Count == 0){
					_cachedView.boxSprite.gameObject.SetActive (true);
					itemTagPool.SetActive(false);
				}else{
					_cachedView.boxSprite.gameObject.SetActive (false);
					int i = 0;
					// Tags flow left to right from x 20 with 20-unit gaps; pos holds the left edge
					// for the next tag.
					Vector3 pos = Vector3.right*20f;
					itemTagPool.SetActive(false);
					for(;i<_data.tags.Count;i++)
					{
						UICtrlItemTag itemCtrl = itemTagPool.GetItem(i,_cachedView.ItemRoot,pos);
						itemCtrl.DisableButton ();
						itemCtrl.HideDelete ();
						tagItems.Add (itemCtrl);
						itemCtrl.Tag = info.tags[i];
						// A tag wraps when its right edge plus margin would pass 720. For example,
						// with pos.x 600 and width 120, 600 + 120 + 20 = 740, so the tag starts a
						// new line centred at x 80, drops 20 plus its height, and the panel grows.
						if(pos.x + itemCtrl.Width + 20f > 720f)
						{
							itemCtrl.UITrans.localPosition = new Vector3(20f + itemCtrl.Width*0.5f,-(Mathf.Abs(pos.y)+20f+itemCtrl.Height),0);
							UpdateUserDetailPanel();
						}
						else
						{
							itemCtrl.UITrans.localPosition = new Vector3(pos.x + itemCtrl.Width*0.5f,pos.y,0);
						}
						// The next left edge is this tag's centre plus half its width plus the
						// 20-unit gap.
						pos = itemCtrl.UITrans.localPosition + Vector3.right*(itemCtrl.Width*0.5f + 20f);
					}
					// The add-tag sprite goes right of the last tag if the last tag's centre plus
					// margins and the sprite width stays under 720. Otherwise it moves to a new
					// line at x 20, 66 below the last tag, which also grows the panel.
					if (tagItems [tagItems.Count - 1].UITrans.localPosition.x + 20f + _cachedView.addTipSprite.width + 20f < 720f) {
						_cachedView.addTipSprite.transform.localPosition = tagItems [tagItems.Count - 1].UITrans.localPosition + Vector3.right * (20f + tagItems [tagItems.Count - 1].Width * 0.5f);
					} else {
						_cachedView.addTipSprite.transform.localPosition = new Vector3 (20, -(Mathf.Abs(tagItems [tagItems.Count - 1].UITrans.localPosition.y) + 66f), 0);
						UpdateUserDetailPanel ();
					}
				}

				// Empty contact fields show the placeholder text "未填写" instead of a blank label.
				if (string.IsNullOrEmpty (info.qq)) {
					_cachedView.qqLabel.text = "未填写";
				} else {
					_cachedView.qqLabel.text = info.qq;
				}
				if (string.IsNullOrEmpty (info.weixin)) {
					_cachedView.weixinLabel.text = "未填写";
				} else {
					_cachedView.weixinLabel.text = info.weixin;
				}
				if (string.IsNullOrEmpty (info.email)) {
					_cachedView.emailLabel.text = "未填写";
				} else {
					_cachedView.emailLabel.text = info.email;
				}
				_cachedView.AccAccount.text = _data.recommendAccount;
				_cachedView.timeInfo.text = _data.accountTime;
				_cachedView.Reviewed.text = _data.reviewedState;
				_cachedView.Signed.text = _data.signedState;

				_cachedView.MyOtherUserNum.text = _data.myUserNum.ToString ();
				_cachedView.totalNum2.text = _data.myUserNum.ToString ();
				_cachedView.OneGrade.text = _data.oneGradeNum.ToString ();
				_cachedView.TwoGrade.text = _data.twoGradeNum.ToString ();
				_cachedView.UnReviewedNum.text = _data.unReviewedNum.ToString ();
				_cachedView.UnSignedNum.text = _data.unSignedNum.ToString ();
				_cachedView.UnReviewedNum2.text = _data.unReviewedNum.ToString ();
				_cachedView.UnSignedNum2.text = _data.unSignedNum.ToString ();

			}
		}
		
		public void OnClickAddTipHandler()
		{
			GUIFrontUIManager.Instance.OpenUI<UICtrlAddTipsPanel>();
		}

		public void OnReturnClickHandler()
		{
			GUIFrontUIManager.Instance.CloseUI(this);
		}
		
		public override void AndroidReturnEvent()
		{
			SwipeLeftEvent();
		}
		
		public override void SwipeLeftEvent()
		{
			if (_isOpen)
			{
				OnReturnClickHandler();
			}
		}

		public void UpdateUserDetailPanel(){
			// Each call moves the account block down 90, grows topBg by 90, and restacks the three
			// lower backgrounds beneath topBg with 20-unit gaps. For example, a height of 640
			// becomes 730, and middleBg lands 750 below topBg.
			_cachedView.accTelTimeAccAcc.transform.localPosition += Vector3.down * 90;
			pos = _cachedView.middleBg.transform.localPosition;
			_cachedView.topBg.height += 90;
			pos = _cachedView.topBg.transform.localPosition + Vector3.down*(_cachedView.topBg.height + 20);
			_cachedView.middleBg.transform.localPosition = pos;
			pos += Vector3.down*(_cachedView.middleBg.height + 20);
			_cachedView.middleBg_1.transform.localPosition = pos;
			pos += Vector3.down*(_cachedView.middleBg_1.height + 20);
			_cachedView.buttomBg.transform.localPosition = pos;
		}

		private void UpdatePanel ()
		{
			// The layout is reset first because OnUpdateUserDetails only adds offsets to it.
			UpdatePosition ();
			OnUpdateUserDetails (_data);
		}
	}
}
