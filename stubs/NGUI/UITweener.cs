// Small working replacement for NGUI, written for this client; not the original library.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the tweens. While enabled it moves linearly from its start to its end value over
/// duration seconds (game time), then disables itself and runs onFinished.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float _elapsed;

    /// <summary>
    /// Rewinds the tween to its start; the next Update plays it from there.
    /// </summary>
    public void Reset()
    {
        _elapsed = 0f;
    }

    private void Update()
    {
        if (!enabled)
        {
            return;
        }
        _elapsed += Time.deltaTime;
        float factor = duration > 0f ? Mathf.Clamp01(_elapsed / duration) : 1f;
        OnUpdate(factor);
        if (factor < 1f)
        {
            return;
        }
        _elapsed = 0f;
        enabled = false;
        foreach (EventDelegate callback in new List<EventDelegate>(onFinished))
        {
            callback.Execute();
        }
    }

    /// <summary>
    /// Applies the value at factor (0 = start, 1 = end).
    /// </summary>
    protected abstract void OnUpdate(float factor);
}

/// <summary>
/// Tweens the local scale of its transform from "from" to "to".
/// </summary>
public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Vector3 scale
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor)
    {
        scale = new Vector3(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor),
            Mathf.Lerp(from.z, to.z, factor));
    }
}

/// <summary>
/// Tweens the alpha of the widget on its object from "from" to "to". Without a widget it only
/// keeps the value.
/// </summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private float _alpha = 1f;

    public float alpha
    {
        get
        {
            UIWidget widget = GetComponent<UIWidget>();
            return widget != null ? widget.alpha : _alpha;
        }
        set
        {
            _alpha = value;
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.alpha = value;
            }
        }
    }

    protected override void OnUpdate(float factor)
    {
        alpha = Mathf.Lerp(from, to, factor);
    }
}

/// <summary>
/// A callback that UI components call back, such as a tween's onFinished.
/// </summary>
public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback _callback;

    public EventDelegate(Callback callback)
    {
        _callback = callback;
    }

    public void Execute()
    {
        if (_callback != null)
        {
            _callback();
        }
    }
}
