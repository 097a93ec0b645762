/*
 * Base panel for dialogs. It places an NGUI clip region inside the panel manager's area, can play
 * a short scale pulse on its content, and slides up while the on-screen keyboard is shown.
 * CreateControls subscribes to keyboard visibility; the handler restarts a coroutine that eases
 * the clip region's y toward a target derived from keyboard height. SetPositionAndRect leaves y
 * alone while that coroutine runs. Clean destroys any tween, unsubscribes and stops the coroutine,
 * and CleanWithAnimation plays the pulse first and cleans when it ends.
 */
using System.Collections;
using System;
using Controls;
using GameManagement;
using UnityEngine;

public class DynamicDialog : DynamicPanel
{
    /// <summary>
    /// The running keyboard coroutine, or null. SetPositionAndRect reads it so a layout pass does
    /// not override a slide in progress.
    /// </summary>
    private IEnumerator _keyboardChangeCoroutine;

    /// <summary>
    /// Requested dialog size; an axis left at zero is filled from the panel rect in
    /// SetPositionAndRect.
    /// </summary>
    protected Point _size;

    /// <summary>
    /// When true, the full rect is used for sizing even when no keyboard is visible.
    /// </summary>
    protected bool _useFullRect;

    /// <summary>
    /// At most one TweenScale exists at a time; each new tween destroys the previous one first.
    /// </summary>
    private TweenScale _tweener;

    /// <summary>
    /// Set when CleanWithAnimation starts; nothing in this class clears it again.
    /// </summary>
    private bool _isClearingAnimation;

    public DynamicDialog(string prefabName = null, Point p = null) : base(prefabName)
    {
        if (string.IsNullOrEmpty(prefabName))
        {
            PrefabName = "EmptyDialog";
        }

        // A null size becomes a default Point, which SetPositionAndRect treats axis by axis.
        _size = p != null ? p : new Point();
    }

    public override Transform ContentTransform
    {
        get
        {
            // Prefabs nest the background either under "window" or at the root, so both paths are
            // tried; the result is null when neither exists.
            Transform back = Instance.transform.Find("window/background");
            if (!back)
            {
                back = Instance.transform.Find("background");
            }
            return back;
        }
    }

    public override PanelData Data
    {
        get
        {
            return _data;
        }
    }

    public override Point PreferableSize
    {
        get
        {
            return _size;
        }
    }

    public bool IsClearingAnimation
    {
        get
        {
            return _isClearingAnimation;
        }
    }

    public override void SetPositionAndRect(int x, int y, int w, int h, bool update = true)
    {
        if (!Instance)
        {
            return;
        }

        // Keyboard placement applies only while this dialog is the active panel, so dialogs
        // underneath keep their normal position.
        bool keyboardVisible = (PanelManager.Instance.ActivePanel == this) && KeyboardWrapper.Instance.IsVisible;
        Rect panelRect = keyboardVisible || _useFullRect ? PanelManager.Instance.FullRect : PanelManager.Instance.PanelRect;
        Instance.transform.parent = PanelManager.Instance.PanelsRoot;
        // Only x is applied to the transform; vertical placement is done through the clip region's
        // y further down.
        Instance.transform.localPosition = new Vector3(x, 0);
        Instance.transform.localScale = Vector3.one;
        UIPanel.clipping = UIDrawCall.Clipping.ConstrainButDontClip;

        Point pp = new Point(PreferableSize);
        // A zero axis fills the panel rect; for example a size of (560, 0) in a 1280×720 rect
        // yields a 560×720 clip region.
        if (pp.X == 0)
        {
            pp.X = (int)panelRect.width;
        }
        if (pp.Y == 0)
        {
            pp.Y = (int)panelRect.height;
        }

        float moveVerticalDistance;
        // While a keyboard slide is running, the current y is kept so that this layout pass does
        // not make the dialog jump.
        if (_keyboardChangeCoroutine != null)
        {
            moveVerticalDistance = UIPanel.baseClipRegion.y;
        }
        else if (keyboardVisible)
        {
            // With a 720-high rect and a 300 keyboard this gives -(720 - 300) / 2 = -210.
            moveVerticalDistance = -(panelRect.height - KeyboardWrapper.Instance.KeyboardHeight) / 2;
        }
        else
        {
            // Without the keyboard, a 720-high rect with yMin 40 gives -360 + 40 = -320.
            moveVerticalDistance = -panelRect.height / 2 + panelRect.yMin;
        }

        UIPanel.baseClipRegion = new Vector4(0, (int)moveVerticalDistance, pp.X, pp.Y);
    }

    public override void Clean()
    {
        // Any running pulse is destroyed before cleanup so that its finish callback cannot run on
        // a cleaned dialog.
        if (_tweener != null)
        {
            UnityEngine.Object.Destroy(_tweener);
            _tweener = null;
        }
        base.Clean();

        // Pairs with the subscription in CreateControls, so a cleaned dialog no longer reacts to
        // the keyboard.
        KeyboardWrapper.Instance.VisibleChanged -= KeyboardVisibleChangedHandler;

        if (_keyboardChangeCoroutine != null)
        {
            PanelManager.Instance.StopCoroutine(_keyboardChangeCoroutine);
        }

        _keyboardChangeCoroutine = null;
    }

    /// <summary>
    /// Completion callback for CleanWithAnimation once both halves of the pulse have finished.
    /// </summary>
    private void ForceClean()
    {
        if (_tweener != null)
        {
            UnityEngine.Object.Destroy(_tweener);
            _tweener = null;
        }
        Clean();
    }


    /// <summary>
    /// Clean is deferred until the 0.2 s grow and the 0.2 s shrink have both played.
    /// </summary>
    public void CleanWithAnimation()
    {
        _isClearingAnimation = true;
        StartTween(ForceClean);
    }

    public void StartTween(Action action = null)
    {
        // With no Instance nothing happens, and the passed action is never called.
        if (Instance == null)
        {
            return;
        }

        if (_tweener != null)
        {
            UnityEngine.Object.Destroy(_tweener);
            _tweener = null;
        }


        _tweener = ContentTransform.gameObject.AddComponent<TweenScale>();
        _tweener.duration = 0.2f;
        _tweener.from = Vector3.one;
        _tweener.to = new Vector3(1.05f, 1.05f);
        // The first half grows the content to 1.05; its finish hands the action on to
        // FinishAnimation for the shrink back.
        _tweener.onFinished.Add(new EventDelegate(() =>
            {

                UnityEngine.Object.Destroy(_tweener);
                _tweener = null;
                FinishAnimation(action);
            }));
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        KeyboardWrapper.Instance.VisibleChanged += KeyboardVisibleChangedHandler;
    }

    /// <summary>
    /// Second half of the pulse: shrinks the content from 1.05 back to 1, then runs the action if
    /// one was given.
    /// </summary>
    private void FinishAnimation(Action action = null)
    {

        _tweener = ContentTransform.gameObject.AddComponent<TweenScale>();
        _tweener.duration = 0.2f;
        _tweener.from = new Vector3(1.05f, 1.05f);
        _tweener.to = Vector3.one;
        _tweener.onFinished.Add(new EventDelegate(() =>
            {
                UnityEngine.Object.Destroy(_tweener);
                _tweener = null;
                if (action != null)
                {
                    action();
                }
            }));
    }
    private void KeyboardVisibleChangedHandler(bool v)
    {
        // A show event is ignored unless this dialog is active; a hide event always moves the
        // dialog back.
        if (v && (PanelManager.Instance.ActivePanel != this))
        {
            return;
        }

        if (_keyboardChangeCoroutine != null)
        {
            PanelManager.Instance.StopCoroutine(_keyboardChangeCoroutine);
        }
        // Any earlier slide is stopped first, so only one coroutine ever drives the clip region.
        PanelManager.Instance.StartCoroutine(_keyboardChangeCoroutine = KeyboardChangeCoroutine2(v));

    }

    private IEnumerator KeyboardChangeCoroutine1(bool keyboardVisible)
    {
        float moveSpeed = Screen.height / PanelManager.Instance.Scale;
        float targetY;

        if (keyboardVisible)
        {
            int keyboardCheck = 5;
            int keyboardHeight = 0;
            while (keyboardCheck != 0)
            {
                yield return null;
                int currentKeyboardHeight = KeyboardWrapper.Instance.KeyboardHeight;
                if (keyboardHeight != currentKeyboardHeight || keyboardHeight == 0)
                {
                    keyboardCheck = 5;
                    keyboardHeight = currentKeyboardHeight;
                }
                else
                {
                    keyboardCheck--;
                }
            }

            keyboardHeight = (int)(keyboardHeight / PanelManager.Instance.Scale);
            Rect panelRect = PanelManager.Instance.FullRect;

            targetY = (int)(-(panelRect.height - keyboardHeight) / 2);
            moveSpeed = keyboardHeight * 2;
        }
        else
        {
            Rect panelRect = PanelManager.Instance.PanelRect;
            targetY = (int)(-panelRect.height / 2 + panelRect.yMin);
        }
        while (true)
        {
            Vector4 clipRegion = UIPanel.baseClipRegion;
            clipRegion.y = (int)Helper.Lerp(clipRegion.y, targetY, moveSpeed);
            UIPanel.baseClipRegion = clipRegion;
            if (Mathf.Approximately(clipRegion.y, targetY))
            {
                break;
            }
            yield return null;
        }

        _keyboardChangeCoroutine = null;
    }

    /// <summary>
    /// Eases the clip region's y each frame toward the keyboard-dependent target. While the
    /// keyboard is shown it also waits for the reported height to stay the same non-zero value for
    /// 10 frames in a row before it may finish.
    /// </summary>
    private IEnumerator KeyboardChangeCoroutine2(bool keyboardVisible)
    {
        int keyboardCheck = 10;
        int keyboardHeight = 0;

        float moveSpeed = Screen.height / PanelManager.Instance.Scale;

        // The rect is chosen once when the slide starts and is not re-read during the slide.
        Rect panelRect = keyboardVisible ? PanelManager.Instance.FullRect : PanelManager.Instance.PanelRect;

        while (true)
        {
            yield return null;
            // Before the panel is created, frames are skipped without moving anything.
            if (!IsCreated)
            {
                continue;
            }

            if (IsCleaning || !Instance)
            {
                // Ends without clearing the field; Clean resets it.
                yield break;
            }

            if (keyboardVisible && keyboardCheck != 0)
            {
                int currentKeyboardHeight = KeyboardWrapper.Instance.KeyboardHeight;
                // Any change in height, or a height of zero, restarts the 10-frame count.
                if (keyboardHeight != currentKeyboardHeight || keyboardHeight == 0)
                {
                    keyboardCheck = 10;
                    keyboardHeight = currentKeyboardHeight;
                }
                else
                {
                    keyboardCheck--;
                }
            }

            // Target y = -(height - keyboard)/2 when shown or -height/2 + yMin when hidden;
            // keyboard pixels are divided by the UI scale.
            float targetY = -panelRect.height;

            if (keyboardVisible)
            {
                targetY += keyboardHeight / PanelManager.Instance.Scale;
            }
            else
            {
                targetY += panelRect.yMin * 2;
            }

            // For example, a 720-high rect with a 600-pixel keyboard at scale 2 gives (-720 + 300)
            // / 2 = -210; hidden with yMin 40 gives (-720 + 80) / 2 = -320.
            targetY /= 2;

            Vector4 clipRegion = UIPanel.baseClipRegion;
            clipRegion.y = Helper.Lerp(clipRegion.y, targetY, moveSpeed);
            UIPanel.baseClipRegion = clipRegion;
            // The slide finishes only when y has reached the target and keyboardCheck has counted
            // down to 0.
            if (Mathf.Approximately(clipRegion.y, targetY) && (keyboardCheck == 0))
            {
                break;
            }
        }

        _keyboardChangeCoroutine = null;
    }
}
