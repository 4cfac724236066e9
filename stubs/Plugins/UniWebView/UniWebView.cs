// Stand-in for UniWebView 2.x: no page is rendered; it keeps the url and reports (Debug.Log) what it would show; its events are raised only by a caller, through the messages the native side would send.
using System;
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public delegate void ReceivedMessageDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate void ReceivedKeyCodeDelegate(UniWebView webView, int keyCode);
    public delegate UniWebViewEdgeInsets InsetsForScreenOrientationDelegate(UniWebView webView, UniWebViewOrientation orientation);

    public event ReceivedMessageDelegate OnReceivedMessage;
    public event ReceivedKeyCodeDelegate OnReceivedKeyCode;
    public event InsetsForScreenOrientationDelegate InsetsForScreenOreitation;

    public string url;
    public bool backButtonEnable;

    /// <summary>
    /// True between Show and Hide.
    /// </summary>
    public bool IsShown { get; private set; }

    public void Load() { Debug.Log("UniWebView load " + url); }

    public void Show(bool fade, UniWebViewTransitionEdge direction, float duration, Action finishAction)
    {
        IsShown = true;
        Debug.Log("UniWebView show " + url);
    }

    public void Hide(bool fade, UniWebViewTransitionEdge direction, float duration, Action finishAction)
    {
        IsShown = false;
        Debug.Log("UniWebView hide " + url);
    }

    public void Stop() { Debug.Log("UniWebView stop " + url); }

    // Only one page is ever loaded, so there is no history to go back in.
    public bool CanGoBack() { return false; }
    public void GoBack() { }
    public void CleanCache() { }
    public void SetSpinnerLabelText(string text) { }

    /// <summary>
    /// A message from the page, e.g. "uniwebview://title?text=..."; raises OnReceivedMessage.
    /// </summary>
    public void ReceivedMessage(string rawMessage)
    {
        if (OnReceivedMessage != null) OnReceivedMessage(this, new UniWebViewMessage(rawMessage));
    }

    /// <summary>
    /// A key pressed while the page is shown; raises OnReceivedKeyCode.
    /// </summary>
    public void ReceivedKeyCode(string keyCode)
    {
        if (OnReceivedKeyCode != null) OnReceivedKeyCode(this, int.Parse(keyCode));
    }
}
