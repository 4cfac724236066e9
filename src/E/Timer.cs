namespace E
{
    /// <summary>
    /// 计时器
    /// </summary>
    public class Timer
    {
        /// <summary>
        /// 毫秒转Ticks
        /// </summary>
        public const long MilliSeconds2Ticks = 10000L;

        /// <summary>
        /// 秒转Ticks
        /// </summary>
        public const long Seconds2Ticks = 10000000L;

        /// <summary>
        /// 开始时间
        /// </summary>
        private long _startTicks;

        /// <summary>
        /// 以当前时间重置
        /// </summary>
        public void Reset()
        {
            _startTicks = GetCurrentTicks();
        }

        /// <summary>
        /// 以指定时间重置
        /// </summary>
        /// <param name="nowTicks"></param>
        public void Reset(long nowTicks)
        {
            _startTicks = nowTicks;
        }

        /// <summary>
        /// 是否已经过指定时间
        /// </summary>
        /// <param name="deltaTicks"></param>
        /// <returns></returns>
        public bool HasPassTicks(long deltaTicks)
        {
            // Strictly greater: exactly deltaTicks elapsed still returns false. One tick is 100
            // ns, so HasPassTicks(5 * Seconds2Ticks) becomes true after more than 5 s.
            return GetCurrentTicks() - _startTicks > deltaTicks;
        }

        /// <summary>
        /// 相对指定时间是否已经过指定时间
        /// </summary>
        /// <param name="deltaTicks"></param>
        /// <param name="nowTicks"></param>
        /// <returns></returns>
        public bool HasPassTicks(long deltaTicks, long nowTicks)
        {
            // Lets several checks share one GetCurrentTicks reading.
            return nowTicks - _startTicks > deltaTicks;
        }

        /// <summary>
        /// 已经过的时间
        /// </summary>
        /// <returns></returns>
        public long GetPassedTicks()
        {
            return GetCurrentTicks() - _startTicks;
        }

        /// <summary>
        /// 当前时间
        /// </summary>
        /// <returns></returns>
        public static long GetCurrentTicks()
        {
            // Local wall clock, so changes to the system time shift every measured span.
            return System.DateTime.Now.Ticks;
        }
    }
}
