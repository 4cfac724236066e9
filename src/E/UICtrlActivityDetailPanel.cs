/*
 * Shows the activity held in AppManager.Instance.ActivityData. Labels are filled from ActivityInfo
 * on Open and on the UpdateActivityDetail message. The join button is enabled only while IsJoin is
 * false. Pressing join only sends a request; the UpdateIsJoin message then switches the score
 * label to LeftIntegral and re-applies the button state. Return, swipe and Android back all blank
 * the labels and close the panel through GUIFrontUIManager.
 */
using UnityEngine;

namespace E
{
    [UICtrlBase]
    public class UICtrlActivityDetailPanel : UICtrlViewRelateBase<UIViewActivityDetailPanel>
    {
        public bool isJoinActivity;
        public int myScore;
        public int needScore;

        public UICtrlActivityDetailPanel()
        {

                    }

        public override void Awake()
        {
            base.Awake();
            // Both listeners are added in Awake rather than Open, and neither handler checks
            // _isOpen.
            AddListener("UpdateActivityDetail", UpdateActivityDetailPanel);
            AddListener("UpdateIsJoin", UpdateLeftScore);
        }

        public override bool Init()
        {

            if (!base.Init())
            {
                return false;
            }

            // The panel is parented under the activity manager's transform. The view gets a
            // back-reference so that its OnClickReturn and OnClickJoin reach this controller.
            _uiTrans.parent = ActivityManager.Instance.UITrans;
            _cachedView.uictrl = this;
            return true;
        }

        public override bool Open(object value, bool ignoreAnim = false)
        {

            if (!base.Open(value, ignoreAnim))
            {
                return false;
            }
            // Every open fills the labels straight from the cached ActivityInfo; no request is
            // sent here.
            UpdateActivityDetailPanel();
            return true;
        }

        public override void Update()
        {
            base.Update();
        }

        public override bool Close(bool ignoreAnim = false)
        {
            return base.Close(ignoreAnim);
        }

        public void UpdateActivityDetailPanel()
        {

            _cachedView.activityname.text = AppManager.Instance.ActivityData.ActivityInfo.activityName;
            _cachedView.activityType.text = AppManager.Instance.ActivityData.ActivityInfo.type;
            _cachedView.needIntegral.text = AppManager.Instance.ActivityData.ActivityInfo.needIntegral.ToString();
            _cachedView.activityPeopel.text = AppManager.Instance.ActivityData.ActivityInfo.peopleCount.ToString();
            _cachedView.haveJoinPeopel.text = AppManager.Instance.ActivityData.ActivityInfo.joinPeople.ToString();
            _cachedView.userGrade.text = AppManager.Instance.ActivityData.ActivityInfo.grade;
            _cachedView.startTime.text = AppManager.Instance.ActivityData.ActivityInfo.startTime;
            _cachedView.endTime.text = AppManager.Instance.ActivityData.ActivityInfo.endTime;
            _cachedView.publishTime.text = AppManager.Instance.ActivityData.ActivityInfo.publishTime;
            // Before joining, the score label shows CurScore; UpdateLeftScore later replaces it
            // with LeftIntegral.
            _cachedView.myIntegral.text = AppManager.Instance.ActivityData.CurScore.ToString();
            _cachedView.activityRule.text = AppManager.Instance.ActivityData.ActivityInfo.activityRule;


            // If not joined, the button is enabled with the join-now text. If joined, it is
            // disabled with the joined text.
            if (AppManager.Instance.ActivityData.IsJoin == false)
            {
                _cachedView.isJoinButton.isEnabled = true;
                _cachedView.isJoinlabel.text = "立即参与";
            }
            else
            {
                _cachedView.isJoinButton.isEnabled = false;
                _cachedView.isJoinlabel.text = "已参与";
            }
        }

        /// <summary>
        /// Only the score label changes here; the join button keeps its state.
        /// </summary>
        public void UpdateScoreAndJoin()
        {
            _cachedView.myIntegral.text = AppManager.Instance.ActivityData.CurScore.ToString();
        }

        /// <summary>
        /// Runs on UpdateIsJoin. The score label switches to LeftIntegral, and the button follows
        /// IsJoin by the same rule as UpdateActivityDetailPanel.
        /// </summary>
        public void UpdateLeftScore()
        {
            _cachedView.myIntegral.text = AppManager.Instance.ActivityData.LeftIntegral.ToString();

            if (AppManager.Instance.ActivityData.IsJoin == true)
            {
                _cachedView.isJoinButton.isEnabled = false;
                _cachedView.isJoinlabel.text = "已参与";
               
            }
            else
            {
                _cachedView.isJoinButton.isEnabled = true;
                _cachedView.isJoinlabel.text = "立即参与";
            } 

        }

        /// <summary>
        /// Blanks every label before closing so that a later Open does not briefly show the last
        /// promotion's text.
        /// </summary>
        public void OnClickReturnHandler()
        {
            _cachedView.activityname.text = string.Empty;
            _cachedView.activityType.text = string.Empty;
            _cachedView.needIntegral.text = string.Empty;
            _cachedView.activityPeopel.text = string.Empty;
            _cachedView.haveJoinPeopel.text = string.Empty;
            _cachedView.userGrade.text = string.Empty;
            _cachedView.startTime.text = string.Empty;
            _cachedView.endTime.text = string.Empty;
            _cachedView.publishTime.text = string.Empty;
            _cachedView.myIntegral.text = string.Empty;
            _cachedView.activityRule.text = string.Empty;

            GUIFrontUIManager.Instance.CloseUI<UICtrlActivityDetailPanel>(false);
        }

        public void OnClickJoinHandler()
        {
            // Only the request is sent here. The score label and button change later, through
            // UpdateLeftScore, when UpdateIsJoin arrives.
            AppManager.Instance.ActivityData.SendJoinActivity();
        }

        public override void AndroidReturnEvent()
        {
            // Android back takes the same path as a swipe.
            SwipeLeftEvent();
        }

        public override void SwipeLeftEvent()
        {
            // The _isOpen check stops a stray gesture from blanking and closing a panel that is
            // already shut.
            if (_isOpen)
            {
                OnClickReturnHandler();
            }
        }
    }
}
