/*
 * Scene references for the user details panel, filled in by UICtrlUserDetailsPanel; the return and
 * add-tag buttons forward to it.
 */
using UnityEngine;

public class UIViewUserDetailsPanel : UIViewBase
{
	public E.UICtrlUserDetailsPanel uictrl;
	public UILabel UserName;
	public UISprite UserGradeSprite;
	public UILabel UserAccount;
	public UILabel UserPhone;
	public UILabel UserGrade;
	public Transform ItemRoot;
	public UISprite boxSprite;
	public UISprite addTipSprite;

	public UILabel AccAccount;
	public UILabel timeInfo;
	public UILabel Reviewed;
	public UILabel Signed;

	public UILabel MyOtherUserNum;
	public UILabel OneGrade;
	public UILabel TwoGrade;
	public UILabel UnReviewedNum;
	public UILabel UnSignedNum;

	/// <summary>
	/// Background sections that UICtrlUserDetailsPanel resizes and restacks when tags wrap onto
	/// extra lines.
	/// </summary>
	public UISprite topBg;
	public UISprite middleBg;
	public UISprite buttomBg;
	public UISprite middleBg_1;

	public UILabel qqLabel;
	public UILabel weixinLabel;
	public UILabel emailLabel;

	public UILabel totalNum2;
	public UILabel UnReviewedNum2;
	public UILabel UnSignedNum2;

	/// <summary>
	/// Block moved down 90 for each wrapped tag line and reset by UpdatePosition.
	/// </summary>
	public Transform accTelTimeAccAcc;
	
	public void OnReturnClickHandler()
	{
		uictrl.OnReturnClickHandler();
	}

	public void OnClickAddTip()
	{
		uictrl.OnClickAddTipHandler ();
	}
}
