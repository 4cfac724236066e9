using System;

namespace E
{
    /// <summary>
    /// Marks a screen controller: GUIManager creates one instance of each marked class when it
    /// starts, so its Awake registers its listeners before any reply arrives.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UICtrlBaseAttribute : Attribute
    {
    }
}
