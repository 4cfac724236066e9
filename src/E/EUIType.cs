namespace E
{
    public enum EUIType
    {
        /// <summary>
        /// Hall levels step by 5, leaving gaps; values rise in listed order, with Tip highest at
        /// 250.
        /// </summary>
        HallLevel0 = 0,             // 一级UI 大状态机
        HallLevel1 = 5,             // 一级UI 小状态机
        HallLevel1Child = 10,       // 一级次UI 小状态机
        HallLevel2 = 15,            // 二级UI 小状态机
        HallLevel2Child = 20,       // 二级次UI 小状态机
        HallSpecial = 30,           // 登录等特殊界面 小状态机
        Room = 50,                  //房间界面
        Other = 51,                 // 其他
        Tip = 250,                  // 飘字提示 不会隐藏
    }
}
