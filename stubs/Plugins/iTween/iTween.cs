// Stand-in for iTween, the old moveTo(target, time, delay, position) only: moves the object's localPosition there over the time, after the delay.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, delay, elapsed;
    bool moving;

    public static void moveTo(GameObject target, float time, float delay, Vector3 position)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.time = time;
        tween.delay = delay;
        tween.to = position;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!moving)
        {
            moving = true;
            from = transform.localPosition;
        }
        float t = time > 0 ? Mathf.Clamp01((elapsed - delay) / time) : 1;
        transform.localPosition = Vector3.Lerp(from, to, t);
        if (t >= 1) Destroy(this);
    }
}
