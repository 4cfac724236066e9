namespace E {
    /// <summary>
    /// 网络消息的发送和接受，发送防止传码
    /// </summary>
    public enum SendOrGet {
        // 发送的
        Send = 0,
        // 接受的
        Get = 1
    }
}
