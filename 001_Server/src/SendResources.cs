/*
 * SendResourceBlock is the footer of the send-resources panel. It shows the receiver's name and
 * the selected, fee and total figures, which its owner sets as strings. The Send button plays a
 * click sound and then raises OnSendClick, and the owner does the sending.
 * AllianceSendResourcesPanel changes only layout: it overrides the hooks SendResourcesPanel calls
 * for the background and the spacers around it.
 */
using Data;
using EZData;
using UnityEngine;

/// <summary>
/// The foot of the send-resources panel: whom the help goes to, the chosen amount, the market fee
/// and what arrives, and the Send button (OnSendClick).
/// </summary>
public class SendResourceBlock : DynamicControl
{
    private readonly AllianceMemberData _member;
    private readonly Property<string> _privateUserNameProperty = new Property<string>();
    private readonly Property<string> _privateSelectedProperty = new Property<string>();
    private readonly Property<string> _privateTaxProperty = new Property<string>();
    private readonly Property<string> _privateTotalProperty = new Property<string>();
    private readonly Property<string> _privateSendTextProperty = new Property<string>();

    public SendResourceBlock(AllianceMemberData member) : base("Market/SendResourceBlock")
    {
        _member = member;
        // The three figures start at "0" so the footer shows zeros until the owner fills them in.
        Selected = "0";
        Tax = "0";
        Total = "0";
    }

    public event EmptyHandler OnSendClick;

    public Property<string> UserNameProperty
    {
        get { return _privateUserNameProperty; }
    }

    public string UserName
    {
        get { return UserNameProperty.GetValue(); }
        set { UserNameProperty.SetValue(value); }
    }

    public Property<string> SelectedProperty
    {
        get { return _privateSelectedProperty; }
    }

    public string Selected
    {
        get { return SelectedProperty.GetValue(); }
        set { SelectedProperty.SetValue(value); }
    }

    public Property<string> TaxProperty
    {
        get { return _privateTaxProperty; }
    }

    public string Tax
    {
        get { return TaxProperty.GetValue(); }
        set { TaxProperty.SetValue(value); }
    }

    public Property<string> TotalProperty
    {
        get { return _privateTotalProperty; }
    }

    public string Total
    {
        get { return TotalProperty.GetValue(); }
        set { TotalProperty.SetValue(value); }
    }

    public Property<string> SendTextProperty
    {
        get { return _privateSendTextProperty; }
    }

    public string SendText
    {
        get { return SendTextProperty.GetValue(); }
        set { SendTextProperty.SetValue(value); }
    }

    public void SendClick()
    {
        SoundManager.Instance.PlaySoundByName("click_base");
        // With no subscriber, the click only plays the sound.
        if (OnSendClick != null)
        {
            OnSendClick();
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        SendText = Language.Common.Send;
        // With no member or no user, the name is left empty.
        UserName = _member != null && _member.User != null ? DataHelper.GetUserName(_member.User) : string.Empty;
    }
}

namespace UnityEngine
{
    /// <summary>
    /// The send-resources panel in the common layout: a background with the resource rows and the
    /// send block, thin borders between.
    /// </summary>
    public class AllianceSendResourcesPanel : SendResourcesPanel
    {
        protected override DynamicControl AddBackground()
        {
            // A spacer of 7 is added above the background, and the background itself is returned,
            // not the spacer.
            AddChild(new VBorderSpacingControl(7));
            return AddChild(new BackgroundControl());
        }

        protected override void AddBgTopBorder(DynamicControl layout)
        {
            // The border inside the background is 20 at the top, matching the 20 at the bottom.
            layout.AddChild(new VBorderSpacingControl(20));
        }

        protected override void AddBgSpacing(DynamicControl layout)
        {
            // Spacing of 7 between parts inside the background.
            layout.AddChild(new VBorderSpacingControl(7));
        }

        protected override void AddBgBottomBorder(DynamicControl layout)
        {
            layout.AddChild(new VBottomBorderSpacingControl(20));
        }

        protected override void AddScrollSpacing(DynamicControl layout)
        {
            // Spacing of 7 around the scroll.
            layout.AddChild(new VBorderSpacingControl(7));
        }
    }
}
