using System;
using System.Collections.Generic;
using UnityEngine;
using E;

namespace E
{
    [UICtrlBase]
    public class UICtrlIntegralPanel : UICtrlViewRelateBase<UIViewIntegralPanel>
    {
        
        public UICtrlIntegralPanel()
            : base()
        { }


        /// <summary>
        /// Read by ItemUI, which uses Value.Value as the last row index to clear.
        /// </summary>
        private DoublyLinkedListNode<UICtrlItemIntegralList> curItemUI;
        /// <summary>
        /// One list of row controllers per tab; they are destroyed and cleared on Close.
        /// </summary>
        private List<UICtrlItemIntegralList> _itemUICtrl = new List<UICtrlItemIntegralList>();
        private List<UICtrlItemRewardList> _rewardItemUICtrl = new List<UICtrlItemRewardList>();
        private List<UICtrlItemDeductList> _deductItemUICtrl = new List<UICtrlItemDeductList>();
        
       
        public override void Awake()
        {
            base.Awake();
            // Score data arrives here, and CurrectTransum decides which tab it belongs to.
            AddListener<IntegralTuiJianInfo>("OnUpdateUserScore", OnUpdateUserScore);
        }
        public override bool Init()
        {
            if (!base.Init()) { return false; }
            _uiTrans.parent = InformationManager.Instance.UITrans;
            _cachedView.uictrl = this;

            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) { return false; }


            // Shows cached data straight away if there is any.
            IntegralTuiJianInfo info = AppManager.Instance.InformationData.myScorceInfo;
            if (info != null)
            {
                OnUpdateUserScore(info);
            }

                return true;
        }
        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close()) { return false; }
            // Also closes through the front-UI manager before destroying rows.
            GUIFrontUIManager.Instance.CloseUI(this);
            // Destroys every row object and then clears the lists, so later data updates find no
            // rows to fill.
            for (int i = 0; i < _itemUICtrl.Count; i++)
            {
                _itemUICtrl[i].DestroyCachedGameObject();
            }

            for (int i = 0; i < _rewardItemUICtrl.Count; i++)
            {
                _rewardItemUICtrl[i].DestroyCachedGameObject();
            }
            for (int i = 0; i < _deductItemUICtrl.Count; i++)
            {
                _deductItemUICtrl[i].DestroyCachedGameObject();
            }

            _itemUICtrl.Clear();
            _rewardItemUICtrl.Clear();
            _deductItemUICtrl.Clear();
            
            return true;
        }

        public override void Update()
        {
            base.Update();
        }

        /// <summary>
        /// 积分
        /// </summary>
        public void OnIntegralClickHandler() 
        { 
            _cachedView.DateTips.gameObject.SetActive(false);
            _cachedView.ScrollView.gameObject.SetActive(false);
            
            // The selected tab sits at depth 35 and the others at 31; the underline follows the
            // selected tab.
            _cachedView.TuijianLabel.depth = 35;
            _cachedView.TuijianLine.gameObject.SetActive(true);
            _cachedView.DeductLabel.depth = 31;
            _cachedView.DeductLine.gameObject.SetActive(false); 
            _cachedView.RewardLabel.depth = 31;
            _cachedView.RewardLine.gameObject.SetActive(false);

            // The reply comes back through the OnUpdateUserScore listener.
            InformationManager.Instance.RequestGetWinAccountsUserScore();
        }
        /// <summary>
        /// 扣分明细
        /// </summary>
        public void OnDeductClickHandler() 
        { 
            _cachedView.DateTips.gameObject.SetActive(false);
            _cachedView.ScrollView.gameObject.SetActive(false);

            _cachedView.TuijianLabel.depth = 31;
            _cachedView.TuijianLine.gameObject.SetActive(false);
            _cachedView.DeductLabel.depth = 35;
            _cachedView.DeductLine.gameObject.SetActive(true);
            _cachedView.RewardLabel.depth = 31;
            _cachedView.RewardLine.gameObject.SetActive(false); 

            InformationManager.Instance.RequestGetWinDeductScoreDetailRecord();
        }
        /// <summary>
        /// 奖励明细
        /// </summary>
        public void OnRewardClickHandler() 
        { 
            _cachedView.DateTips.gameObject.SetActive(false);
            _cachedView.ScrollView.gameObject.SetActive(false);

            _cachedView.TuijianLabel.depth = 31;
            _cachedView.TuijianLine.gameObject.SetActive(false);
            _cachedView.DeductLabel.depth = 31;
            _cachedView.DeductLine.gameObject.SetActive(false);
            _cachedView.RewardLabel.depth = 35;
            _cachedView.RewardLine.gameObject.SetActive(true);

            InformationManager.Instance.RequestGetWinAwardScoreDetailRecord();
        }
        /// <summary>
        /// 点击返回
        /// </summary>
        public void OnReturnClickHandler() 
        { 
            InformationManager.Instance.OpenUserInfo(); 
        }
        /// <summary>
        /// 积分等级
        /// </summary>
        public void OnIntegralRuleClickHandler()
        { InformationManager.Instance.OpenIntegralRule(); }


        /// <summary>
        /// Fills the rows of the tab given by CurrectTransum, then hides the rows beyond the data.
        /// </summary>
        private void OnUpdateUserScore(IntegralTuiJianInfo info)
        {
            if (!(_isInit ||_isOpen)) { return; }
            if (InformationManager.Instance.CurrectTransum == (int)InformationManager.InformationType.Score)
            {
                int count;
                if (info != null)
                {
                    // Fills min(records, rows); for example, 3 records and 5 rows fill 3 rows and
                    // hide 2.
                    count = Mathf.Min(info.scoreDetailRecordModels.Count, _itemUICtrl.Count);
                    for (int i = 0; i < count; i++)
                    { _itemUICtrl[i].SetInfo(info.scoreDetailRecordModels[i]); }
                    // Rows past the data are hidden by passing null.
                    for (int j = 0; j < _itemUICtrl.Count - count; j++)
                    { _itemUICtrl[count + j].SetInfo(null); }
                    // Starts at rows minus records; with 5 rows and 3 records it hides the divider
                    // lines on rows 2 to 4.
                    for (int i = _itemUICtrl.Count - info.scoreDetailRecordModels.Count; i < _itemUICtrl.Count; i++)
                    {
                        _itemUICtrl[i]._cachedView.Line.gameObject.SetActive(false);
                    }
                }
                // Sets the total for the current tab from scoreSum.
                _cachedView.TuijianIntegral.text = info.scoreSum.ToString();
            }

            if (InformationManager.Instance.CurrectTransum == (int)InformationManager.InformationType.DeductScore)
            {
                int count;
                if (info != null)
                {
                    count = Mathf.Min(info.scoreDetailRecordModels.Count, _deductItemUICtrl.Count);
                    for (int i = 0; i < count; i++)
                    { _deductItemUICtrl[i].SetInfo(info.scoreDetailRecordModels[i]); }
                    for (int j = 0; j < _deductItemUICtrl.Count - count; j++)
                    { _deductItemUICtrl[count + j].SetInfo(null); }
                    for (int i = _deductItemUICtrl.Count - info.scoreDetailRecordModels.Count ; i < _deductItemUICtrl.Count; i++)
                    {
                        _deductItemUICtrl[i]._cachedView.Line.gameObject.SetActive(false);
                    }
                }
                _cachedView.DeductIntegral.text = info.scoreSum.ToString();
            }

            if (InformationManager.Instance.CurrectTransum == (int)InformationManager.InformationType.AppScore)
            {
                int count;
                if (info != null)
                {
                    count = Mathf.Min(info.scoreDetailRecordModels.Count, _rewardItemUICtrl.Count);
                    for (int i = 0; i < count; i++)
                    { _rewardItemUICtrl[i].SetInfo(info.scoreDetailRecordModels[i]); }
                    for (int j = 0; j < _rewardItemUICtrl.Count - count; j++)
                    { _rewardItemUICtrl[count + j].SetInfo(null); }
                    for (int i = _rewardItemUICtrl.Count - info.scoreDetailRecordModels.Count; i < _rewardItemUICtrl.Count; i++)
                    {
                    
                        _rewardItemUICtrl[i]._cachedView.Line.gameObject.SetActive(false);
                    }
                }
                _cachedView.RewardIntegral.text = info.scoreSum.ToString();
            }

            ItemUI(info);
        }

        /// <summary>
        /// Blanks rows from the record count up to and including curItemUI.Value.Value.
        /// </summary>
        private void ItemUI(IntegralTuiJianInfo info)
        {
            if (InformationManager.Instance.CurrectTransum == (int)InformationManager.InformationType.Score)
            {
                for (int i = info.scoreDetailRecordModels.Count; i < curItemUI.Value.Value + 1; i++)
                {
                    _itemUICtrl[i].SetInfo(null);
                }
            }
            if (InformationManager.Instance.CurrectTransum == (int)InformationManager.InformationType.AppScore)
            {
                for (int i = info.scoreDetailRecordModels.Count; i < curItemUI.Value.Value + 1; i++)
                {
                    _rewardItemUICtrl[i].SetInfo(null);
                }
            }
            if (InformationManager.Instance.CurrectTransum == (int)InformationManager.InformationType.DeductScore)
            {
                for (int i = info.scoreDetailRecordModels.Count; i < curItemUI.Value.Value + 1; i++)
                {
                    _deductItemUICtrl[i].SetInfo(null);
                }
            }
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
    }
}
