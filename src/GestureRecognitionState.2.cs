public enum GestureRecognitionState
{
    Ready = 0, //初始状态
    Started = 1, //开始状态
    InProgress = 2, //进行中状态
    Failed = 3, //失败状态
    Ended = 4,
    /// <summary>
    /// Recognized shares the value 4 with Ended, so the two compare equal.
    /// </summary>
    Recognized = 4, //识别成功状态
    FailAndRetry = 5 //失败后重试状态
}
