using UnityEngine;

/// <summary>
/// Base of every list row view: the root of its row prefab.
/// </summary>
public class UIItemBase : MonoBehaviour
{
}
