using System.Collections;
using System.Collections.Generic;
using EZData;
using UnityEngine;

/// <summary>
/// Tooltips for parts of controls. Each registered target, when clicked (HintTarget.Click, or its
/// OnClick message), becomes the active target and runs its click handler, which gives the text
/// through SetData; the hint then shows under the target's hint parent for the target's delay.
/// </summary>
public class HintControl
{
    /// <summary>
    /// One object that shows a hint when clicked.
    /// </summary>
    public class HintTarget
    {
        public int Id;
        public GameObject Target;
        public GameObject HintParent;
        public DynamicControl Owner;
        public EmptyHandler Clicked;
        public EmptyHandler Hidden;
        public float Delay;
        public int OffsetY;
        public int MaxWidth;
    }

    private readonly GameObject _root;
    private readonly int _depth;
    private readonly List<HintTarget> _targets = new List<HintTarget>();
    private HintView _view;
    private IEnumerator _hideCoroutine;
    private int _lastOwnId;

    public HintControl(GameObject root, int depth = 50)
    {
        _root = root;
        _depth = depth;
    }

    public event EmptyHandler ShowEvent;

    public List<HintTarget> Targets
    {
        get { return _targets; }
    }

    public HintTarget ActiveTarget { get; private set; }

    /// <summary>
    /// The text now shown, or null while hidden.
    /// </summary>
    public string Text
    {
        get { return _view != null && _view.Visible ? _view.Text : null; }
    }

    /// <summary>
    /// Registers target under id (replacing an earlier one with that id); a target registered
    /// without an id gets its own (negative) id. A negative offsetY puts the hint at its default
    /// height above the hint parent.
    /// </summary>
    public void RegisterTarget(GameObject target, GameObject hintParent, DynamicControl owner, EmptyHandler clicked = null,
        EmptyHandler hidden = null, float delay = 5f, int? id = null, int offsetY = -1, int maxWidth = 720)
    {
        int targetId = id ?? --_lastOwnId;
        UnregisterTarget(targetId);
        HintTarget hintTarget = new HintTarget
        {
            Id = targetId, Target = target, HintParent = hintParent, Owner = owner, Clicked = clicked, Hidden = hidden,
            Delay = delay, OffsetY = offsetY, MaxWidth = maxWidth,
        };
        _targets.Add(hintTarget);
        if (target != null)
        {
            HintTargetListener listener = target.GetComponent<HintTargetListener>() ?? target.AddComponent<HintTargetListener>();
            listener.Hint = this;
            listener.Target = hintTarget;
        }
    }

    public void UnregisterTarget(int id = 0)
    {
        HintTarget hintTarget = _targets.Find(each => each.Id == id);
        if (hintTarget == null)
        {
            return;
        }
        _targets.Remove(hintTarget);
        if (ActiveTarget == hintTarget)
        {
            Hide();
        }
    }

    /// <summary>
    /// Makes the target active and runs its click handler.
    /// </summary>
    public void Click(HintTarget target)
    {
        if (!_targets.Contains(target))
        {
            return;
        }
        ActiveTarget = target;
        if (ShowEvent != null)
        {
            ShowEvent();
        }
        if (target.Clicked != null)
        {
            target.Clicked();
        }
    }

    /// <summary>
    /// Shows the hint with data's "text" (and its "offset", a Vector3) at the active target.
    /// </summary>
    public void SetData(PanelData data)
    {
        if (ActiveTarget == null || data == null)
        {
            return;
        }
        if (_view == null)
        {
            _view = new HintView();
        }
        Transform parent = ActiveTarget.HintParent != null ? ActiveTarget.HintParent.transform : _root != null ? _root.transform : null;
        _view.Attach(parent);
        _view.Visible = true;
        _view.Text = data.Get<string>("text");
        _view.UIWidget.depth = _depth;
        Vector3 offset = data.Get<Vector3>("offset");
        _view.Instance.transform.localPosition = new Vector3(offset.x, offset.y + (ActiveTarget.OffsetY < 0 ? 0 : ActiveTarget.OffsetY));

        StopHideCoroutine();
        _hideCoroutine = HideLater(ActiveTarget.Delay);
        PanelManager.Instance.StartCoroutine(_hideCoroutine);
    }

    public void Hide()
    {
        StopHideCoroutine();
        HintTarget target = ActiveTarget;
        ActiveTarget = null;
        if (_view != null)
        {
            _view.Visible = false;
        }
        if (target != null && target.Hidden != null)
        {
            target.Hidden();
        }
    }

    public void Clean()
    {
        StopHideCoroutine();
        foreach (HintTarget target in _targets)
        {
            HintTargetListener listener = target.Target != null ? target.Target.GetComponent<HintTargetListener>() : null;
            if (listener != null)
            {
                Object.Destroy(listener);
            }
        }
        _targets.Clear();
        ActiveTarget = null;
        if (_view != null)
        {
            _view.Clean();
            _view = null;
        }
    }

    private IEnumerator HideLater(float delay)
    {
        yield return new WaitForSeconds(delay);
        _hideCoroutine = null;
        Hide();
    }

    private void StopHideCoroutine()
    {
        if (_hideCoroutine != null)
        {
            PanelManager.Instance.StopCoroutine(_hideCoroutine);
            _hideCoroutine = null;
        }
    }

    /// <summary>
    /// The hint bubble.
    /// </summary>
    private class HintView : DynamicControl
    {
        private readonly Property<string> _privateTextProperty = new Property<string>();

        public HintView() : base("Common/Hint")
        {
        }

        public Property<string> TextProperty
        {
            get { return _privateTextProperty; }
        }

        public string Text
        {
            get { return TextProperty.GetValue(); }
            set { TextProperty.SetValue(value); }
        }
    }
}

/// <summary>
/// Put on a hint target: its click shows the hint.
/// </summary>
public class HintTargetListener : MonoBehaviour
{
    public HintControl Hint;
    public HintControl.HintTarget Target;

    public void OnClick()
    {
        if (Hint != null)
        {
            Hint.Click(Target);
        }
    }
}
