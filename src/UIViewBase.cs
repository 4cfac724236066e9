using UnityEngine;

/// <summary>
/// Base of every screen view: the root of its prefab, which carries the screen's UIPanel.
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class UIViewBase : MonoBehaviour
{
}
