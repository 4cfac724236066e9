/*
 * Shows one integral record's details. Open reads the cached UserIntegral from InformationData
 * and, if it exists, fills the labels through OnUpdateUserDetails. That method also accepts later
 * records while the panel is initialised and open. Returning closes this panel through
 * GUIFrontUIManager rather than opening another panel.
 */
using UnityEngine;
using E;

namespace E
{
    [UICtrlBase]
    public class UICtrlUserIntegralDetailsPanel : UICtrlViewRelateBase<UIViewUserIntegralDetailsPanel>
    {

        public UICtrlUserIntegralDetailsPanel()
            : base()
        { }




        private IntegralInfo _data;

        public override void Awake()
        {
            base.Awake();

        }

        public override bool Init()
        {
            if (!base.Init()) { return false; }
            _cachedView.uictrl = this;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) { return false; }

            // A null cache leaves the labels as the last shown record left them.
            _data = AppManager.Instance.InformationData.UserIntegral; ;
            if (_data != null)
            {
                OnUpdateUserDetails(_data);
            }

            return true;
        }

        public override void Update()
        {
            base.Update();
            if (!_uiPanel || !_isOpen) { return; }
        }


        public void OnUpdateUserDetails(IntegralInfo info)
        {
            if (!(_isInit && _isOpen)) { return; }
            if (info != null)
            {
                _data = info;
                _cachedView.UserAccount.text = _data.scroProduceAcc;
                _cachedView.UserName.text = _data.producerName;
                _cachedView.UserPhone.text = _data.producerPhone;
                _cachedView.UserGrade.text = _data.grade;
                // The grade string is also the sprite name, so each grade needs a sprite with that
                // exact name.
                _cachedView.gradeSprite.spriteName = _data.grade;
                _cachedView.timeInfo.text = _data.time;
                _cachedView.Reviewed.text = _data.producerUserState;
                _cachedView.Signed.text = _data.producerSignState;
                _cachedView.AccJifen.text = _data.score.ToString();
            }
        }


        public void OnReturnClickHandler()
        { 
            // Unlike the sibling panels, return closes this UI instead of opening the user-info
            // panel.
            GUIFrontUIManager.Instance.CloseUI(this);
        }

        public override void AndroidReturnEvent()
        {
            // The back key and a left swipe both close the panel, but only while it is open.
            SwipeLeftEvent();
        }

        public override void SwipeLeftEvent()
        {
            if (_isOpen)
            {
                OnReturnClickHandler();
            }
        }
    }
}
