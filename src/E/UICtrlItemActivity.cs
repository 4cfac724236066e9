/*
 * Fills one pooled activity row from its IActivityInfo whenever Data is set. A click asks
 * ActivityData for that activity's details and opens the detail panel.
 */
using UnityEngine;

namespace E
{
    public class UICtrlItemActivity:UICtrlViewItemBase<UIViewItemActivity>
    {
        private IActivityInfo _data;

        public UICtrlItemActivity()
        {

        }

        public IActivityInfo Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
                UpdateItem();
            }
        }

        public int Height
        {
            get
            {
                // Both branches return 180; UICtrlActivityPanel adds a 20-unit gap when it stacks
                // rows.
                if (_data == null)
                {
                    return 180;
                }

                return 180;
            }
        }

        public override bool Init(Transform parent, Vector3 pos)
        {
            if (!base.Init(parent, pos))
            {
                return false;
            }

            _cachedView.uictrl = this;
            return true;
        }

        public void UpdateItem()
        { 
            if(_data != null)
            {
                _cachedView.id.text = _data.myId.ToString();
                // A name longer than 10 characters is cut to 7 plus "...". A 12-character name
                // shows its first 7 characters and the ellipsis, while a 10-character name shows
                // whole.
                if (_data.activityName.Length > 10)
                {
                    _cachedView.activityName.text = _data.activityName.Substring(0,7) + "...";
                }
                else
                {
                    _cachedView.activityName.text = _data.activityName;
                }

                _cachedView.NeedIntegral.text = "仅需" + _data.needIntegral.ToString() + "积分";
                _cachedView.peopleCount.text = "人数：" + _data.peopleCount.ToString();
                _cachedView.activityTime.text = _data.startTime+"到"+ _data.endTime;
                // The people count sits 26 units past the end of the price label, so it moves with
                // the price text's width.
                _cachedView.peopleCount.transform.localPosition = _cachedView.NeedIntegral.transform.localPosition + Vector3.right * (_cachedView.NeedIntegral.width+26);
                // isActiviting false gives the 活动中 sprite and 立即查看 text; true gives the 活动结束
                // sprite and text. Each case sets its own text colour.
                if (!_data.isActiviting)
                {
                    
                    _cachedView.Bg.spriteName = "活动中";
                    _cachedView.activityIsOver.text = "立即查看";
                    _cachedView.activityIsOver.color = new Color(0.22352941f, 0.5529412f, 0.93333334f);
                }
                else
                {
                    _cachedView.Bg.spriteName = "活动结束";
                    _cachedView.activityIsOver.text = "活动结束";
                    _cachedView.activityIsOver.color = new Color(0.5019608f, 0.5019608f, 0.5019608f);
                }

            }
        }

        public void OnClickItemHandler()
        {
            // The detail request is sent before the panel opens, and the panel fills its labels
            // from ActivityData on Open.
            AppManager.Instance.ActivityData.SendGetItemDetail(_data);
            GUIFrontUIManager.Instance.OpenUI<UICtrlActivityDetailPanel>(null, false);
        }
    }
}
