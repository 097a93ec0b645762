/*
 * Binds a promo-code entry form to its view through three observable properties: the entered text
 * and whether submit and paste are enabled. CreateControls finds the input widget, subscribes to
 * keyboard visibility and application focus, and requests the clipboard. Clean removes both
 * subscriptions. Each frame, FrameUpdate recomputes both flags from the current text and the last
 * clipboard reply. Activate sends a non-empty code to the game server.
 */
using System;
using UnityEngine;

public class EnterPromocodeBlock : DynamicControl
{
    public EZData.Property<String> PromoInputProperty
    {
        get
        {
            return _privatePromoInputProperty;
        }
    }

    public String PromoInput
    {
        get
        {
            return PromoInputProperty.GetValue();
        }
        set
        {
            PromoInputProperty.SetValue(value);
        }
    }

    public EZData.Property<Boolean> CanSubmitProperty
    {
        get
        {
            return _privateCanSubmitProperty;
        }
    }

    public Boolean CanSubmit
    {
        get
        {
            return CanSubmitProperty.GetValue();
        }
        set
        {
            CanSubmitProperty.SetValue(value);
        }
    }

    public EZData.Property<Boolean> CanPasteProperty
    {
        get
        {
            return _privateCanPasteProperty;
        }
    }

    public Boolean CanPaste
    {
        get
        {
            return CanPasteProperty.GetValue();
        }
        set
        {
            CanPasteProperty.SetValue(value);
        }
    }

    private EZData.Property<String> _privatePromoInputProperty = new EZData.Property<String>();

    private EZData.Property<Boolean> _privateCanSubmitProperty = new EZData.Property<Boolean>();

    private EZData.Property<Boolean> _privateCanPasteProperty = new EZData.Property<Boolean>();

    public EnterPromocodeBlock() : base("Promocode/EnterPromocodeBlock")
    {
    }

    protected override void CreateControls()
    {
        base.CreateControls();

        // KeyboardVisibilityHandler uses this widget to deselect the field when the on-screen
        // keyboard hides.
        _input = this.Instance.GetComponentInChildren<UIInputEx>();
        KeyboardWrapper.Instance.VisibleChanged += KeyboardVisibilityHandler;

        CoreBase.Game.ApplicationFocus += ApplicationFocusHandler;

        CheckPaste();
    }

    /// <summary>
    /// The input is told it lost selection only when the keyboard hides (v false); showing the
    /// keyboard does nothing.
    /// </summary>
    private void KeyboardVisibilityHandler(Boolean v)
    {
        if (!v)
        {
            _input.OnDeselectEvent(false);
        }
    }

    public override void Clean()
    {
        base.Clean();

        _input = null;
        KeyboardWrapper.Instance.VisibleChanged -= KeyboardVisibilityHandler;

        CoreBase.Game.ApplicationFocus -= ApplicationFocusHandler;
    }

    protected override void FrameUpdate()
    {
        base.FrameUpdate();
        // Paste is offered only while the field is empty and clipboard text is cached. With "ABC"
        // cached and an empty field, CanPaste is true and CanSubmit false; after one typed
        // character both flip.
        CanSubmit = !String.IsNullOrEmpty(PromoInput);
        CanPaste = !String.IsNullOrEmpty(_cachedClipboardData) && String.IsNullOrEmpty(PromoInput);
    }

    public void Activate()
    {
        // CanSubmit only gates the view, so this check also stops an empty code from being sent by
        // a direct call.
        if (String.IsNullOrEmpty(PromoInput))
        {
            return;
        }

        CoreBase.Server.Game.SendPromoCode(PromoInput);
    }

    private void ApplicationFocusHandler(Boolean focus)
    {
        // Losing focus is ignored; regaining it re-reads the clipboard, which may have changed
        // while the app was in the background.
        if (!focus)
        {
            return;
        }

        CheckPaste();
    }

    private void CheckPaste()
    {
        // The handler is attached before the request so a reply raised during RequestPaste is not
        // missed. The handler detaches itself, so each request listens for one reply only.
        KeyboardWrapper.Instance.Paste += CheckPasteHandler;
        KeyboardWrapper.Instance.RequestPaste();
    }

    private void CheckPasteHandler(String data)
    {
        KeyboardWrapper.Instance.Paste -= CheckPasteHandler;

        // This value is read by FrameUpdate; a null or empty reply disables paste.
        _cachedClipboardData = data;
    }

    private UIInputEx _input;
    private String _cachedClipboardData;
}
