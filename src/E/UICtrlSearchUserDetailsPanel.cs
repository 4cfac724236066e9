/*
 * A search form for user details, with text inputs, start and end dates picked in a calendar
 * panel, and three pop-up lists for review state, sign state and grade. Dates and pop-list choices
 * come back as broadcasts ("CreateTime" and "UpdatePopListCotent"). The IsStartTime and
 * Is...PopList flags are set by whichever button opened the picker, and they decide which label
 * receives the value. On Open the form is cleared, and the grade options, captions and row layout
 * are chosen from the current team id. A query turns the labels into numeric codes, stores them on
 * ManageManager through SearchValue for later refreshes, and then sends the search.
 */
using UnityEngine;
using System.Collections.Generic;

namespace E
{
	[UICtrlBase]
	public class UICtrlSearchUserDetailsPanel : UICtrlViewRelateBase<UIViewSearchUserDetailsPanel>
	{
		private IUserInfo _data;
		/// <summary>
		/// Set by the start and end date buttons; CreateTime writes the returned date into the
		/// start label when this is true and into the end label otherwise.
		/// </summary>
		private bool IsStartTime = false;
		/// <summary>
		/// Each pop-list button sets exactly one of these three flags and clears the other two;
		/// UpdatePopListContent checks them in this order.
		/// </summary>
		private bool IsReviewedPopList = false;
		private bool IsSignedPopList = false;
		private bool IsUserGradePopList = false;
		/// <summary>
		/// Read from UserData.SystemId on each Open; GradeCommon, UpdatePopListContents,
		/// UpdateUserGrade and UpdatePosition all branch on it.
		/// </summary>
		string teamId;

		#region 添加/修改经纪商/代理权限

		/// <summary>
		/// Grade label lists for each team group. A label's index drives GradeCommon's code
		/// mapping, so reordering entries changes the codes that are sent.
		/// </summary>
		List<string> brokerGrades = new List<string>() {
			"普通用户",
			"二级经纪商",
			"一级经纪商",
			"金牌经纪商",
			"全部用户"
		};

		List<string> agentGrades = new List<string> (){
			"普通用户",
			"二级代理",
			"一级代理",
			"金牌代理",
			"全部用户"
		};

		List<string> partnerGrades = new List<string> (){
			"普通投资人",
			"二级经纪商",
			"一级经纪商",
			"金牌经纪商",
			"全部用户",
			"合格合伙人",
			"高级合伙人",
			"战略合伙人"
		};

		#endregion

		public UICtrlSearchUserDetailsPanel()
		{
		}
		public override void Awake()
		{
			base.Awake();
			// Listener keys have to match the broadcasting panels' strings exactly, or the
			// handlers never run.
			this.AddListener<string>("CreateTime",CreateTime);
			this.AddListener<string>("UpdatePopListCotent",UpdatePopListContent);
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
			teamId = AppManager.Instance.UserData.SystemId;
			// Clearing before the team-specific setup returns every input to its default whenever
			// the panel opens.
			OnClearClickHandler();
			UpdateUserGrade (teamId);
			UpdatePosition (teamId);
			// The flag stays set while this form is open and is cleared again in Close.
			AppManager.Instance.ManageData.IsSearchResult = true;
			return true;
		}
		
		public override bool Close(bool ignoreAnim)
		{
			if (!base.Close(ignoreAnim))
			{
				return false;
			}
			AppManager.Instance.ManageData.IsSearchResult = false;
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
		
		public void OnChaXunClickHandler()
		{
			// A query is rejected only when every field is blank. The three choice labels count as
			// blank only if their text is empty, and OnClearClickHandler fills them with defaults,
			// so after a clear this check passes and a search with the default codes is sent.
			if (string.IsNullOrEmpty (_cachedView.UserAccount.value)
				&& string.IsNullOrEmpty (_cachedView.UserName.value)
				&& string.IsNullOrEmpty (_cachedView.UserPhone.value)
				&& string.IsNullOrEmpty (_cachedView.startTimeLabel.text)
				&& string.IsNullOrEmpty (_cachedView.endTimeLabel.text)
				&& string.IsNullOrEmpty (_cachedView.otherusernum.value)
				&& _cachedView.Reviewed.text == string.Empty
				&& _cachedView.Signed.text == string.Empty
				&& _cachedView.UserGrade.text == string.Empty) {
				UITipsManager.Instance.ShowMsg ("查询条件不能全部为空");
			} else {
				// SearchValue runs first, so the result panel's refresh repeats this same query.
				SearchValue ();
				AppManager.Instance.ManageData.SendSearchUserDetails (_cachedView.UserAccount.value,
                    _cachedView.UserName.value,
				                                                               _cachedView.UserPhone.value,
					_cachedView.startTimeLabel.text, _cachedView.endTimeLabel.text, OtherUserNum (_cachedView.otherusernum.value), 
					ReviewedCommon (_cachedView.Reviewed.text), 
					SignedCommon (_cachedView.Signed.text), 
					GradeCommon (_cachedView.UserGrade.text));
			}
		}

		public int OtherUserNum(string str){
			try {
				// Any parse failure yields 0, including null, empty text and values beyond int
				// range; for example, "12" gives 12 and "abc" gives 0.
				return int.Parse (str);
			} catch {
				return 0;
			}
		}
		
		public int ReviewedCommon(string str){
			// The three pop-list labels, in the order OnReviewedClickHandler lists them, map to 2,
			// 1 and 0; any other text, including empty, also gives 2.
			switch (str) {
			case "全部":
				return 2;
			case "已审核":
				return 1;
			case "未审核":
				return 0;
			default:
				return 2;
			}
		}
		
		public int SignedCommon(string str){
			// Uses the same mapping as ReviewedCommon, applied to the sign-state labels in the
			// order OnSignedClickHandler lists them.
			switch (str) {
			case "全部":
				return 2;
			case "已签约":
				return 1;
			case "未签约":
				return 0;
			default:
				return 2;
			}
		}
		
		/// <summary>
		/// Maps a grade label to its code for the current team. For brokerGrades and agentGrades, the label
		/// at index i maps to code i, except "all users" at index 4, which maps to 5. For partnerGrades,
		/// indices 4 to 7 map to 5 to 8, and indices 0 to 3 stay at 0. An unmatched label, or an
		/// unlisted team, gives 0.
		/// </summary>
		public int GradeCommon(string str){
			int userGrade = 0;
			if (teamId == "0000" || teamId == "5888" || teamId == "1000" || teamId == "5332") {
				for (int i = 0; i < brokerGrades.Count; i++) {
					if (str == brokerGrades [i]) {
						if (i == 4) {
							userGrade = 5;
						} else {
							userGrade = i;
						}
						break;
					}
				}
			} else if (teamId == "5012") {
				for (int i = 0; i < agentGrades.Count; i++) {
					if (str == agentGrades [i]) {
						if (i == 4) {
							userGrade = 5;
						} else {
							userGrade = i;
						}
						break;
					}
				}
			} else if (teamId == "1008") {
                for(int i = 0;i < partnerGrades.Count;i++) {
                    if (str == partnerGrades[i]) {
                        if(i >= 4) {
                            userGrade = i + 1;
                        }
                        break;
                    }
                }
			}
			return userGrade;
		}

		
		/// <summary>
		/// Saves the current criteria, already converted to codes, on ManageManager; the result
		/// panel's DragRefresh reads them back to repeat the query.
		/// </summary>
		public void SearchValue(){
			ManageManager.Instance.UserAccount = _cachedView.UserAccount.value;
			ManageManager.Instance.UserName = _cachedView.UserName.value;
			ManageManager.Instance.UserPhone = _cachedView.UserPhone.value;
			ManageManager.Instance.startTime = _cachedView.startTimeLabel.text;
			ManageManager.Instance.endTime = _cachedView.endTimeLabel.text;
			ManageManager.Instance.otherUserNum = OtherUserNum (_cachedView.otherusernum.value);
			ManageManager.Instance.Reviewed = ReviewedCommon (_cachedView.Reviewed.text);
			ManageManager.Instance.Signed = SignedCommon (_cachedView.Signed.text);
			ManageManager.Instance.UserGrade = GradeCommon (_cachedView.UserGrade.text);
		}
		
		public void OnReturnClickHandler()
		{
			if (_uiPanel == null || !_isOpen)
			{
				return;
			}
			GUIFrontUIManager.Instance.CloseUI(this);
		}
		
		public void OnStartTimeClickHandler()
		{
			if (_uiPanel == null || !_isOpen)
			{
				return;
			}
			// Set before the calendar opens, so the date broadcast back through CreateTime lands
			// in the start label.
			IsStartTime = true;
			GUIFrontUIManager.Instance.OpenUI<UICtrlCalendarPanel>();
			string str = _cachedView.startTimeLabel.text;
			// Broadcast after the calendar is opened, passing the current label text, which is
			// empty after a clear.
			Messenger<string>.Broadcast ("SendCurTime",str);
		}
		
		public void OnEndTimeClickHandler()
		{
			if (_uiPanel == null || !_isOpen)
			{
				return;
			}
			this.IsStartTime = false;
			GUIFrontUIManager.Instance.OpenUI<UICtrlCalendarPanel>();
			string str = _cachedView.endTimeLabel.text;
			Messenger<string>.Broadcast ("SendCurTime", str);
		}
		
		public void OnReviewedClickHandler()
		{
			if (_uiPanel == null || !_isOpen)
			{
				return;
			}
			// Replaces the shared pop-list contents before UICtrlPopList opens; the flags below
			// send the chosen item to the Reviewed label.
			AppManager.Instance.CommonData.popListItemContens = new List<string> (){
				"全部",
				"已审核",
				"未审核"
			};
			GUIFrontUIManager.Instance.OpenUI<UICtrlPopList>();
			this.IsReviewedPopList = true;
			this.IsSignedPopList = false;
			this.IsUserGradePopList = false;
		}
		
		public void OnSignedClickHandler()
		{
			if (_uiPanel == null || !_isOpen)
			{
				return;
			}
			// Follows the same pattern as the review list, but the choice is routed to the Signed
			// label.
			AppManager.Instance.CommonData.popListItemContens = new List<string> (){
				"全部",
				"已签约",
				"未签约"
			};
			GUIFrontUIManager.Instance.OpenUI<UICtrlPopList>();
			this.IsReviewedPopList = false;
			this.IsSignedPopList = true;
			this.IsUserGradePopList = false;
		}
		
		public void OnUserGradeClickHandler()
		{
			if (_uiPanel == null || !_isOpen)
			{
				return;
			}

			// Grade options come from the team's list. For a team id in none of the groups, the
			// contents left by the previous pop-list stay in place.
			UpdatePopListContents ();
			GUIFrontUIManager.Instance.OpenUI<UICtrlPopList>();
			this.IsReviewedPopList = false;
			this.IsSignedPopList = false;
			this.IsUserGradePopList = true;
		}
		
		
		public void CreateTime(string str)
		{
			if (_uiPanel == null || !_isOpen)
			{
				return;
			}
			// The target label depends on the last date button pressed, not on which calendar sent
			// the value.
			if(this.IsStartTime)
			{
				_cachedView.startTimeLabel.text = str;
			}
			else
			{
				_cachedView.endTimeLabel.text = str;
			}
		}
		
		public void UpdatePopListContent(string str)
		{
			if (_uiPanel == null || !_isOpen)
			{
				return;
			}
			// If no pop-list button has been pressed yet, all three flags are false and the text
			// is dropped.
			if(this.IsReviewedPopList)
			{
				_cachedView.Reviewed.text = str;
			}
			else if(this.IsSignedPopList)
			{
				_cachedView.Signed.text = str;
			}
			else if(this.IsUserGradePopList)
			{
				_cachedView.UserGrade.text = str;
			}
		}
		
		
		
		
		
		
		public void OnClearClickHandler()
		{
			// Text inputs are set to null and date labels to empty, which the query check and
			// OtherUserNum both treat as blank. The choice labels get their "all" defaults, which
			// map to 2 for review, 2 for sign, and 5 for grade when the team id is in one of
			// GradeCommon's groups (0 otherwise).
			_cachedView.UserAccount.value = null;
			_cachedView.UserName.value  = null;
			_cachedView.UserPhone.value  = null;
			_cachedView.otherusernum.value = null;
			_cachedView.startTimeLabel.text = string.Empty;
			_cachedView.endTimeLabel.text = string.Empty;
			_cachedView.Reviewed.text = "全部";
			_cachedView.Signed.text = "全部";
			_cachedView.UserGrade.text = "全部用户";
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
		
		public void UpdateUserGrade(string teamid){
			// Uses the same team groups as GradeCommon; a team id outside them leaves the popup's
			// items unchanged.
			if (teamid == "0000" || teamid == "5888" || teamid == "1000" || teamid == "5332") {
				_cachedView.UserGradeChoice.items = brokerGrades;
			}
			if (teamid == "5012"){
				_cachedView.UserGradeChoice.items = agentGrades;
			}
			if (teamid == "1008"){
				_cachedView.UserGradeChoice.items = partnerGrades;
			}
		}

		/// <summary>
		/// Assigns the team's grade list object itself, not a copy, as the shared pop-list
		/// contents.
		/// </summary>
		public void UpdatePopListContents(){
			if (teamId == "0000" || teamId == "5888" || teamId == "1000" || teamId == "5332") {
				AppManager.Instance.CommonData.popListItemContens = brokerGrades;
			}
			if (teamId == "5012"){
				AppManager.Instance.CommonData.popListItemContens = agentGrades;
			}
			if (teamId == "1008"){
				AppManager.Instance.CommonData.popListItemContens = partnerGrades;
			}
		}

		public void UpdatePosition(string teamid){
			// The Reviewed row, when shown, sits at y -781, and the Signed and Grade rows follow,
			// each 100 lower. Team "1008" hides Reviewed, so Signed moves up to -781 and Grade to
			// -881; every other team gets -881 and -981.
			Vector3 initPosition = new Vector3 (-270, -781, 0);
			if (teamid == "1008"){
				_cachedView.AccountNameTrans.text = "账号：";
				_cachedView.UserNameTrans.text = "姓名：";
				_cachedView.StartTimeTrans.text = "注册起始日期：";
				_cachedView.EndTimeTrans.text = "注册截止日期：";
				_cachedView.GradeTrans.text = "等级：";
				_cachedView.otherUserTrans.text = "注册数不低于：";
				_cachedView.ReviewedTrans.gameObject.SetActive (false);
			}else if(teamid == "5012"){
				_cachedView.AccountNameTrans.text = "用户账号：";
				_cachedView.UserNameTrans.text = "用户姓名：";
				_cachedView.StartTimeTrans.text = "开户起始日期：";
				_cachedView.EndTimeTrans.text = "开户截止日期：";
				_cachedView.GradeTrans.text = "用户等级：";
				_cachedView.otherUserTrans.text = "名下用户不低于：";
				_cachedView.ReviewedTrans.gameObject.SetActive (true);
				_cachedView.ReviewedTrans.localPosition = initPosition;
				initPosition += Vector3.down * 100;
			}else{
				_cachedView.AccountNameTrans.text = "用户账号：";
				_cachedView.UserNameTrans.text = "用户姓名：";
				_cachedView.StartTimeTrans.text = "开户起始日期：";
				_cachedView.EndTimeTrans.text = "开户截止日期：";
				_cachedView.GradeTrans.text = "用户等级：";
				_cachedView.otherUserTrans.text = "名下用户不低于：";
				_cachedView.ReviewedTrans.gameObject.SetActive (true);
				_cachedView.ReviewedTrans.localPosition = initPosition;
				initPosition += Vector3.down * 100;
			}
			_cachedView.SignedTrans.localPosition = initPosition;
			initPosition += Vector3.down * 100;
			_cachedView.GradeTrans.transform.localPosition = initPosition;

		}
	}
}
