namespace E
{
    public enum EUIVislbleType
    {
        /// <summary>
        /// Defult is 0, what any unset field holds.
        /// </summary>
        Defult = 0,     // 默认方式 Hide
        Postion = 1     // 移动方式 MoveAway
    }
}
