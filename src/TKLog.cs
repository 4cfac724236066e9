using UnityEngine;

/// <summary>
/// The app's log: hands every message to Debug.
/// </summary>
public static class TKLog
{
    public static void Log(object message, params object[] args)
    {
        Debug.Log(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
