// Stand-in for NGUI's helpers NGUIMath, NGUITools and SpringPanel.
using UnityEngine;

public static class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return CalculateRelativeWidgetBounds(trans, trans);
    }

    /// <summary>
    /// The box around the active widgets of content and its children (each centred on its position
    /// with its width and height), in relativeTo's space; empty at the origin when there is none.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
        Vector3 min = new Vector3(float.MaxValue, float.MaxValue, 0), max = new Vector3(float.MinValue, float.MinValue, 0);
        foreach (UIWidget w in widgets)
        {
            Vector3 c = w.transform.position - relativeTo.position;
            min.x = Mathf.Min(min.x, c.x - w.width * 0.5f);
            min.y = Mathf.Min(min.y, c.y - w.height * 0.5f);
            max.x = Mathf.Max(max.x, c.x + w.width * 0.5f);
            max.y = Mathf.Max(max.y, c.y + w.height * 0.5f);
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }
}

public static class NGUITools
{
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = new GameObject(typeof(T).Name);
        go.layer = parent.layer;
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }
}

public class SpringPanel : MonoBehaviour
{
    // Nothing is drawn, so the spring ends at once at its target.
    public static void Begin(GameObject go, Vector3 pos, float strength)
    {
        go.transform.localPosition = pos;
    }
}
