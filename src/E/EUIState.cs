namespace E
{
    public enum EUIState
    {
        /// <summary>
        /// Close is 0, so a new state field reads as closed.
        /// </summary>
        Close = 0,          //关闭
        Normal = 1,         //正常
        OpenAnim = 2,       //打开动画中
        CloseAnim = 3,      //关闭动画中
    }
}
