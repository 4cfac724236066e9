/*
 * Notice list panel with two tabs, received and sent. The tab handlers set _curState and the
 * public isGet/isSend flags, restyle the tab headers and ask MessageData for a first page.
 * MessageData reads those flags to drop replies meant for the other tab, then raises
 * UpdateMyMessageItem, which makes UpdateMessageList lay out pooled rows. Pull-to-refresh and
 * pull-for-more on the scroll view call DragRefresh and OnMoreHandler, and the callback passed
 * with each request ends the loading animation.
 */
using System.Collections.Generic;
using UnityEngine;

namespace E
{ 
    [UICtrlBase]
    public class UICtrlMyMessagePanel : UICtrlViewRelateBase<UIViewMyMessagePanel>
    {
        /// <summary>
        /// Starts on the received tab and is changed only by the two tab handlers.
        /// </summary>
        private SendOrGet _curState = SendOrGet.Get;

        private UIItemPool<UICtrlMyMessageList> _myMessagePool = new UIItemPool<UICtrlMyMessageList>();

        /// <summary>
        /// Public so MessageData.UpdateMyMessage can read them; the tab handlers always set them to
        /// opposite values.
        /// </summary>
        public bool isGet = true;
        public bool isSend = false;

        public UICtrlMyMessagePanel()
        { }

        public override void Awake()
        {
			base.Awake ();

            // The list redraws on this event, which MessageData raises after each accepted reply.
            AddListener("UpdateMyMessageItem", UpdateMessageList);
        }

        public override bool Init()
        {
            if (!base.Init()) return false;
            _uiTrans.parent = MessageManager.Instance.UITrans;
            _cachedView.uictrl = this;

            // Connects the scroll view's pull gestures to this panel, so Init must run before any
            // drag.
            _cachedView.ScrollView.RefreshAction = DragRefresh;
            _cachedView.ScrollView.GetMoreAction = OnMoreHandler;

            return true;
        }

        public override bool Open(object value, bool ignoreAnim)
        {
            if (!base.Open(value, ignoreAnim)) return false;
            OnRefreshHandler();
            return true;
        }

        public void OnRefreshHandler()
        {
            _cachedView.ScrollView.ResetPosition();
            // The IsSendMessage flag is used up here, so only this one refresh opens on the sent
            // tab.
            if (MessageManager.Instance.IsSendMessage)
            {
                MessageManager.Instance.IsSendMessage = false;
                OnClickHaveSendHandler();
            }
            else
            {
                OnClickHaveGetHandler();
            }
            // This extra request always asks for received notices; while the sent tab is active,
            // MessageData's tab check drops its reply if that reply carries sendOrGet 1.
            AppManager.Instance.MessageData.SendGetMyHaveGetMessageList();
            
        }

       
        public override bool Close(bool ignoreAnim)
        {
            if (!base.Close(ignoreAnim)) return false;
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

        public void DragRefresh()
        {
            switch (_curState)
            {
                case SendOrGet.Get:
                    // The request is sent before the refresh animation starts; StopRefreshLoad
                    // ends the animation when the request's callback runs.
                    AppManager.Instance.MessageData.SendGetMyHaveGetMessageList(StopRefreshLoad);
                    _cachedView.ScrollView.DragToRefresh.DragToRefresh("_SendRefreshHaveGetMessageList");
                    break;

                case SendOrGet.Send:
                    AppManager.Instance.MessageData.SendGetMyHaveSendMessageList(StopRefreshLoad);
                    _cachedView.ScrollView.DragToRefresh.DragToRefresh("_SendRefreshHaveSendMessageList");
                    break;

                default:
                    break;

            }
        }

        public void OnMoreHandler()
        {
            switch (_curState)
            {
                case SendOrGet.Get:
                    AppManager.Instance.MessageData.SendGetMoreMyHaveGetMessageList(StopGetMoreLoad);
                    break;

                case SendOrGet.Send:
                    AppManager.Instance.MessageData.SendGetMoreMyhaveSendMessageList(StopGetMoreLoad);
                    break;

                default:
                    break;
            }

            // The get-more animation starts after the request for the active tab has been sent.
            _cachedView.ScrollView.DragToRefresh.DragToGetMore();
        }

        public void StopRefreshLoad()
        {
            _cachedView.ScrollView.CallBackAfterRecvRefreshData();
        }

        public void StopGetMoreLoad()
        {
            _cachedView.ScrollView.CallBackAfterRecvGetMoreData();
            // Whether more pages exist is checked again here and after every list redraw.
            UpdateHasMore();
        }

        private void UpdateHasMore()
        {
            if (AppManager.Instance.MessageData.MyMessageMore)
            {
                _cachedView.ScrollView.CanDragToGetMore = true;
            }
            else
            {
                // With no more pages, the scroll view stops offering pull-for-more and shows its
                // end state.
                _cachedView.ScrollView.CanDragToGetMore = false;
                _cachedView.ScrollView.DragToRefresh.NoMoreToGet();
            }
        }

        private void UpdateMessageList()
        {
            if (!_isInit || !_isOpen)
            {
                return;
            }

            List<IMessageInfo> milist = AppManager.Instance.MessageData.MyMessageList;
            // All pooled rows are hidden first, so rows beyond the new list length stay hidden.
            _myMessagePool.SetActive(false);
            int index = 0;
            Vector3 pos = Vector3.zero;
            for (; index < milist.Count; index++)
            {
                UICtrlMyMessageList item = _myMessagePool.GetItem(index, _cachedView.ItemRoot, pos);

                // Display numbers are 1-based positions written into the shared data and
                // recomputed on every redraw.
                milist[index].myId = index + 1;

                item.Data = milist[index];
                // The divider under the last row is hidden only when no further page exists.
                if (!AppManager.Instance.MessageData.MyMessageMore)
                {
                    if (index == milist.Count - 1)
                    {
                        item.SetLineFalse();
                    }
                }
                // Rows stack downward from the origin: row 0 at y 0, row 1 at y -100, row 2 at y
                // -200.
                pos += Vector3.down * item.Height;
            }
            UpdateHasMore();
        }

        public SendOrGet CurState
        {
            get { return _curState; }
        }

        public void ChangeCurState(SendOrGet sendget)
        {
            Vector3 vec3 = _cachedView.ShorLine.transform.localPosition;

            // The chosen tab's label gets the highlight color and the other gets the plain color;
            // the underline moves to x -180 for received or x 180 for sent.
            switch (sendget)
            {
                case SendOrGet.Get:
                    _cachedView.HaveGet.color = new Color(56.0f / 255.0f, 142.0f / 255.0f, 236.0f / 255.0f);
                    _cachedView.HaveSend.color = new Color(91.0f / 255.0f, 91.0f / 255.0f, 91.0f / 255.0f);
                    vec3 = new Vector3(-180, -87, 0);
                    iTween.moveTo(_cachedView.ShorLine, 0.1f, 0, vec3);
                    break;

                case SendOrGet.Send:
                    _cachedView.HaveSend.color = new Color(56.0f / 255.0f, 142.0f / 255.0f, 236.0f / 255.0f);
                    _cachedView.HaveGet.color = new Color(91.0f / 255.0f, 91.0f / 255.0f, 91.0f / 255.0f);
                    vec3 = new Vector3(180, -87, 0);
                    iTween.moveTo(_cachedView.ShorLine, 0.1f, 0, vec3);
                    break;

                default:
                    break;
            }
        }

        public void OnClickHaveGetHandler()
        {
            _cachedView.ScrollView.ResetPosition();
            // Old rows are hidden at once, before the new reply arrives.
            _myMessagePool.SetActive(false);    

            isSend = false;
            isGet = true;

            _curState = SendOrGet.Get;
            ChangeCurState(SendOrGet.Get);
            // The flags are set before sending, so the reply is checked against the new tab.
            AppManager.Instance.MessageData.SendGetMyHaveGetMessageList();          
        }

        public void OnClickHaveSendHandler()
        {
            _cachedView.ScrollView.ResetPosition();
            _myMessagePool.SetActive(false);

            isSend = true;
            isGet = false;
            _curState = SendOrGet.Send;
            ChangeCurState(SendOrGet.Send);
            AppManager.Instance.MessageData.SendGetMyHaveSendMessageList();
        }

        public void OnClickSetMessageInfoHandler()
        {
            MessageManager.Instance.OpenSetInfoPanel();
        }

        public void OnReturnClickHandler()
        {
            // Back leaves the notice screens and opens the user info screen.
            InformationManager.Instance.OpenUserInfo();
        }

        public override void AndroidReturnEvent()
        {
            OnReturnClickHandler();
        }

        public override void SwipeLeftEvent()
        {
            // Only while open, either swipe direction switches to the other tab.
            if (_isOpen)
            {
                switch (_curState)
                {
                    case SendOrGet.Get :
                        OnClickHaveSendHandler();
                        break;
                    case SendOrGet.Send :
                        OnClickHaveGetHandler();
                        break;
                }
            }
        }

        public override void SwipeRightEvent()
        {
            if (_isOpen)
            {
                switch (_curState)
                {
                    case SendOrGet.Get:
                        OnClickHaveSendHandler();
                        break;
                    case SendOrGet.Send:
                        OnClickHaveGetHandler();
                        break;
                }
            }
        }
    }
}
