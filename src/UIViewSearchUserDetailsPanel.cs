/*
 * Scene references for the search form. UICtrlSearchUserDetailsPanel reads and writes the inputs
 * and labels from UserAccount to UserGrade as query criteria. It relabels and repositions the
 * caption and row fields ending in Trans according to the team. Each button method only forwards
 * to the matching handler on uictrl.
 */
using UnityEngine;

public class UIViewSearchUserDetailsPanel : UIViewBase
{
    public E.UICtrlSearchUserDetailsPanel uictrl;
    public UIInput UserAccount;
    public UIInput UserName;
    public UIInput UserPhone;
    public UILabel startTimeLabel;
    public UILabel endTimeLabel;
    public UIInput otherusernum;
    public UILabel Reviewed;
    public UILabel Signed;
    public UILabel UserGrade;
    public UIPopupList UserGradeChoice;

    public UILabel AccountNameTrans;
    public UILabel UserNameTrans;
    public UILabel StartTimeTrans;
    public UILabel EndTimeTrans;
    public UILabel otherUserTrans;
    /// <summary>
    /// Row hidden for team "1008"; when shown, its position comes before the Signed and Grade rows.
    /// </summary>
    public Transform ReviewedTrans;
    public Transform SignedTrans;
    public UILabel GradeTrans;
    
    public void OnReturnClickHandler()
    {
        uictrl.OnReturnClickHandler();
    }

    public void OnChaXunClickHandler()
    {
        uictrl.OnChaXunClickHandler();
    }
    
    public void OnStartTimeClickHandler()
    {
        uictrl.OnStartTimeClickHandler();
    }

    public void OnEndTimeClickHandler()
    {
        uictrl.OnEndTimeClickHandler();
    }
    
    
    public void OnClearClickHandler()
    {
        uictrl.OnClearClickHandler();
    }

    public void OnReviewedClick()
    {
        uictrl.OnReviewedClickHandler();
    }

    public void OnSignedClick()
    {
        uictrl.OnSignedClickHandler();
    }
    
    public void OnUserGradeClick()
    {
        uictrl.OnUserGradeClickHandler();
    }
}
