/*
 * Widget holder for the personal-information panel. UICtrlUserInformationPanel fills these labels
 * and moves TopBg, buttom and the time and recommender rows. It also switches each contact field
 * between its read-mode label and its input, background and collider.
 */
using UnityEngine;
using E;

public class UIViewUserInformationPanel : UIViewBase
{
    public UICtrlUserInformationPanel uictrl;

    public UISprite TopBg; 
    public Transform buttom;  //信息栏

    public UILabel UserName;
    public UISprite UserGradeSprite;
    public UILabel UserGrade;
    public UILabel UserAccount;
    public UILabel UserPhone;
    public UILabel Time;
    public UILabel AccAccount;

    public UILabel Reviewed;
    public UILabel Signed;

    public UILabel MyOtherUserNum;
    public UILabel OneGrade;
    public UILabel TwoGrade;

    public UILabel editorButton;  //编辑按钮

    /// <summary>
    /// Each contact field pairs an input for editing, a label for display and a background sprite
    /// that is shown only in edit mode.
    /// </summary>
    public UIInput qq;
    public UILabel qqLabel;
    public UISprite qqBg;

    public UIInput weixin;
    public UILabel weixinLabel;
    public UISprite weixinBg;

    public UIInput email;
    public UILabel emailLabel;
    public UISprite emailBg;

    /// <summary>
    /// 点击编辑
    /// </summary>
    public void OnClickEditor() { uictrl.OnClickEditorHandler(); }




    public void OnReturnClickHandler() { uictrl.OnReturnClickHandler(); }
    public void OnSetClickHandler() { uictrl.OnSetClickHandler(); }

}
