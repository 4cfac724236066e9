/*
 * String keys for messenger events, grouped under headings for the panel or area that raises or
 * handles them. Each value is spelled exactly like its constant's name, so a key seen in a log
 * maps straight back to its constant. Senders and listeners that both use these constants stay in
 * step. A misspelled string literal would name a different event.
 */
namespace E {
    public static class MessengerConst {
        public const string OnConnectLSSuccess = "OnConnectLSSuccess"; //  建立登录服务器成功
        public const string OnSnsCodeTimeUpdate = "OnSnsCodeTimeUpdate";






        /// <summary>
        /// gesture 消息
        /// </summary>
        public const string SwipeEvent = "SwipeEvent";              //滑动手势
        /// <summary>
        /// The left and right swipe keys are separate from the general SwipeEvent key, so a
        /// listener can subscribe to one direction only.
        /// </summary>
        public const string SwipeRightEvent = "SwipeRightEvent";
        public const string SwipeLeftEvent = "SwipeLeftEvent"; 
        /// <summary>
        /// Grouped with the gesture keys although it is not a swipe; keep its value unchanged
        /// wherever it is handled.
        /// </summary>
        public const string AndroidReturnEvent = "AndroidReturnEvent"; 
        public const string PinchEvent = "PinchEvent";                //捏合手势
        public const string LongPressEvent = "LongPressEvent";         //长按手势
        public const string TapPressEvent = "TapPressEvent";           //点击手势


        public const string OnGroupColliderBgStateChange = "OnGroupColliderBgStateChange";      //碰撞背景状态
        public const string OnResolutionChanged = "OnResolutionChanged";        //分辨率转变
        public const string OnScrollBarChanged = "OnScrollBarChanged";      //滚动条作出了改变 Show Or Hide
        /// <summary>
        /// This key and the next one are distinct, so the normal chart and the curve chart refresh
        /// independently.
        /// </summary>
        public const string UpdateIndexChartInfo = "UpdateIndexChartInfo";    //更新图表信息（正常）
        public const string UpdateMonthIndexChartInfo = "UpdateMonthIndexChartInfo";    //更新图表信息（曲线）

        /// <summary>
        /// Has no heading or comment of its own; the value still equals the name, like every other
        /// key here.
        /// </summary>
        public const string UpdateMoveDown = "UpdateMoveDown";

        /// <summary>
        /// 经理主界面
        /// </summary>
        public const string UpdateMyOtherUserItem = "UpdateMyOtherUserItem";  //他的旗下会员

        /// <summary>
        /// Used for the search result panel although it sits under the manager heading.
        /// </summary>
        public const string UpdateSearchDetailsResultPanel = "UpdateSearchDetailsResultPanel";//更新搜索结果信息

        /// <summary>
        /// 聊天面板
        /// </summary>
        public const string CreateTime = "CreateTime";          //创建时间
        public const string SendCurTime = "SendCurTime";        //发送当前时间
        /// <summary>
        /// 用户面板
        /// </summary>
        public const string UpdatePopListCotent = "UpdatePopListCotent"; 
        /// <summary>
        /// UpdateUserTagsPanel and UpdateTagsPanel differ only by "User", so take care to pick the
        /// intended one.
        /// </summary>
        public const string UpdateUserTagsPanel = "UpdateUserTagsPanel";
        public const string UpdateTagsPanel = "UpdateTagsPanel";          //更新标签背景
        public const string UpdateMyTags = "UpdateMyTags";                  //更新我的标签
        public const string UpdateDeleteMyTags = "UpdateDeleteMyTags";      //删除我的标签
        public const string UpdateUnUserTips = "UpdateUnUserTips";          //更新无意向用户



        /// <summary>
        /// CommissionPanel
        /// </summary>
        public const string UpdateCommissionItem = "UpdateCommissionItem";  //更新Item的绑定信息

        /// <summary>
        /// SearchCommissionDetails
        /// </summary>
        public const string UpdateSearchCommissionItem = "UpdateSearchCommissionItem";

        /// <summary>
        /// InformationPanel
        /// </summary>
        public const string UpdateMyMessageItem = "UpdateMyMessageItem";//更改itme绑定的数据
        public const string UpdateMessageDetail = "UpdateMessageDetail";        //更新信息详情界面
        public const string OnUpdateUserInformation = "OnUpdateUserInformation";        //更新用户信息
        /// <summary>
        /// Sits beside OnUpdateUserInformation and keeps the same On prefix.
        /// </summary>
        public const string OnUpdateUserTencent = "OnUpdateUserTencent";

        /// <summary>
        /// IntegralPanel
        /// </summary>
        public const string UpdateIntegralItem = "UpdateIntegralItem";//更新integralpanel item
        /// <summary>
        /// Deduct and reward items have their own keys, separate from UpdateIntegralItem, in step
        /// with the Deduct and Reward members of IIntegralType.
        /// </summary>
        public const string UpdateDeductItem = "UpdateDeductItem";//更新扣除item
        public const string UpdateRewardItem = "UpdateRewardItem";//更新奖励item

        /// <summary>
        /// ActivityPanel
        /// </summary>
        public const string UpdateActivityItem = "UpdateActivityItem";      //更新活动面板item
        /// <summary>
        /// The detail key is separate from the item key above, so list and detail views refresh
        /// independently.
        /// </summary>
        public const string UpdateActivityDetail = "UpdateActivityDetail";
        public const string UpdateIsJoin = "UpdateIsJoin";      //更新是否参加活动


        /// <summary>
        /// MyMeetingPanel
        /// </summary>
        public const string UpdateMeetingItem = "UpdateMeetingItem";
        /// <summary>
        /// Meeting member, contact and chat room updates each have their own key under the
        /// MyMeetingPanel heading.
        /// </summary>
        public const string UpdateAddMeetingPeople = "UpdateAddMeetingPeople";  //更新添加会议成员
        public const string UpdateContactPeople = "UpdateContactPeople";        //更新联系人
        public const string UpdateChatRoomPanel = "UpdateChatRoomPanel";        //更新聊天室


        /// <summary>
        /// Appliaction
        /// </summary>
        public const string ApplicationOutLogin = "ApplicationOutLogin";
        /// <summary>
        /// Pairs with ApplicationOutLogin above; the two values differ only by "Out".
        /// </summary>
        public const string ApplicationLogin = "ApplicationLogin";
    }
}
