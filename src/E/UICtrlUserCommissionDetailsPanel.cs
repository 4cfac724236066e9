/*
 * Shows one commission record in detail. Open reads the currently selected
 * CommissiomData.CommissionInfo and fills the labels; when that value is null, the labels keep
 * whatever they showed last. Return, Android back and swipe left all close the panel.
 */
using UnityEngine;
using ProtoBuf;
namespace E
{
    [UICtrlBase]
    public class UICtrlUserCommissionDetailsPanel : UICtrlViewRelateBase<UIViewUserCommissionDetailsPanel>
    {
        ICommissionInfo _data;
        public UICtrlUserCommissionDetailsPanel()
        {

        }

        public override void Awake()
        {
            base.Awake();
        }

        public override bool Init()
        {
            if (!base.Init())
            {
                return false;
            }
            _uiTrans.parent = CommissionManager.Instance.UITrans;
            _cachedView.uictrl = this;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            // The record is read afresh on every open, so it must be set in CommissiomData before
            // this panel opens.
            _data = AppManager.Instance.CommissiomData.CommissionInfo;
            if (_data != null)
            {
                OnUpdateUserDetails(_data);
            }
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

        public void OnUpdateUserDetails(ICommissionInfo info)
        {
            _data = info;
            _cachedView.userName.text = _data.userName;  //用户名
            _cachedView.userGrade.text = _data.userGrade;  //等级
            // The grade text doubles as the sprite name, so the atlas needs a sprite named exactly
            // like each grade string.
            _cachedView.userGradeSprite.spriteName = _data.userGrade; //等级圆角标签
            
            _cachedView.chargeMoney.text = _data.money;   //充值金额
            _cachedView.userAccount.text = _data.userAccount; //用户账号
            _cachedView.userphone.text = _data.userPhone;   //手机号码
            _cachedView.time.text = _data.date;   //时间
            _cachedView.chargePeople.text = _data.chargePeopel;  //充值人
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
                OnReturnClickHandler();
        }
    }
}
