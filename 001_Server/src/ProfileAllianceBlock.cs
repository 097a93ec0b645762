/*
 * Shows the user's alliance in the castle profile: a "[tag] name" caption, crest icon and form
 * images, and a details label. Without an alliance it hides the info and switches the label to the
 * plural text. UpdateData runs once in CreateControls and again on every AllianceChanged event.
 * The subscription is made in the constructor and removed in Clean. Each shown value is a
 * Property<T> field exposed both as a bindable property and as a plain get/set wrapper.
 */
using System;
using Data;
using EZData;
using UnityEngine;

public class ProfileAllianceBlock : DynamicControl
{
    /// <summary>
    /// Every field backs a public XxxProperty for data binding and a plain wrapper that reads or
    /// writes it.
    /// </summary>
    private readonly Property<bool> _privateAllianceInfoVisibleProperty = new Property<bool>();
    private readonly Property<string> _privateNoAllianceCaptionProperty = new Property<string>();
    private readonly Property<string> _privateAllianceNameProperty = new Property<string>();
    private readonly Property<Texture2D> _privateAllianceFormImageProperty = new Property<Texture2D>();
    private readonly Property<Texture2D> _privateAllianceIconImageProperty = new Property<Texture2D>();
    private readonly Property<string> _privateAllianceDetailsLabelProperty = new Property<string>();
    private readonly Property<string> _privateDescriptionLabelProperty = new Property<string>();

    public ProfileAllianceBlock()
        : base("BuildingsPanel/Castle/ProfileAllianceBlock")
    {
        // Subscribes already in the constructor, before CreateControls; Clean removes the handler.
        CoreBase.Game.AllianceManager.AllianceChanged += AllianceManagerOnAllianceChanged;
    }

    public Property<bool> AllianceInfoVisibleProperty
    {
        get
        {
            return _privateAllianceInfoVisibleProperty;
        }
    }

    public bool AllianceInfoVisible
    {
        get
        {
            return AllianceInfoVisibleProperty.GetValue();
        }
        set
        {
            AllianceInfoVisibleProperty.SetValue(value);
        }
    }

    public Property<string> NoAllianceCaptionProperty
    {
        get
        {
            return _privateNoAllianceCaptionProperty;
        }
    }

    public string NoAllianceCaption
    {
        get
        {
            return NoAllianceCaptionProperty.GetValue();
        }
        set
        {
            NoAllianceCaptionProperty.SetValue(value);
        }
    }

    public Property<string> AllianceNameProperty
    {
        get
        {
            return _privateAllianceNameProperty;
        }
    }

    public string AllianceName
    {
        get
        {
            return AllianceNameProperty.GetValue();
        }
        set
        {
            AllianceNameProperty.SetValue(value);
        }
    }

    public Property<Texture2D> AllianceFormImageProperty
    {
        get
        {
            return _privateAllianceFormImageProperty;
        }
    }

    public Texture2D AllianceFormImage
    {
        get
        {
            return AllianceFormImageProperty.GetValue();
        }
        set
        {
            AllianceFormImageProperty.SetValue(value);
        }
    }

    public Property<Texture2D> AllianceIconImageProperty
    {
        get
        {
            return _privateAllianceIconImageProperty;
        }
    }

    public Texture2D AllianceIconImage
    {
        get
        {
            return AllianceIconImageProperty.GetValue();
        }
        set
        {
            AllianceIconImageProperty.SetValue(value);
        }
    }

    public Property<string> AllianceDetailsLabelProperty
    {
        get
        {
            return _privateAllianceDetailsLabelProperty;
        }
    }

    public string AllianceDetailsLabel
    {
        get
        {
            return AllianceDetailsLabelProperty.GetValue();
        }
        set
        {
            AllianceDetailsLabelProperty.SetValue(value);
        }
    }

    public Property<string> DescriptionLabelProperty
    {
        get
        {
            return _privateDescriptionLabelProperty;
        }
    }

    public string DescriptionLabel
    {
        get
        {
            return DescriptionLabelProperty.GetValue();
        }
        set
        {
            DescriptionLabelProperty.SetValue(value);
        }
    }

    private void AllianceManagerOnAllianceChanged(UpdateTypes updateTypes)
    {
        // The update kind is ignored, so any alliance change triggers a full refresh.
        UpdateData();
    }

    public override void Clean()
    {
        base.Clean();
        CoreBase.Game.AllianceManager.AllianceChanged -= AllianceManagerOnAllianceChanged;
    }

    public void ClickAllianceDetails()
    {
        PanelManager.Instance.OpenPanel(typeof(AlliancePanel));
        SoundManager.Instance.PlaySoundByName("alliance");
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        UpdateData();
    }

    private void UpdateData()
    {
        if (CoreBase.Game.User.Alliance != null)
        {
            // For example, tag "ABC" and name "North" give "[ABC] North".
            AllianceName = AllianceName = string.Format("[{0}] {1}", CoreBase.Game.User.Alliance.Tag, CoreBase.Game.User.Alliance.Name);
            AllianceInfoVisible = true;
            AllianceDetailsLabel = Language.Common.Alliance;
            DescriptionLabel = string.Empty;
            SetAllianceTexture();
        }
        else
        {
            // The else branch changes only visibility and the label. The name, description and
            // textures keep their previous values.
            AllianceInfoVisible = false;
            AllianceDetailsLabel = Language.Common.Alliances;
        }
    }

    private void SetAllianceTexture()
    {
        // Gerb must have exactly four ';'-separated parts, in the order icon, form, color and
        // symbol; any other count returns and leaves both images unchanged.
        string[] gerbDetails = CoreBase.Game.User.Alliance.Gerb.Split(';');

        if (gerbDetails.Length != 4)
        {
            return;
        }

        string gerbIcon = gerbDetails[0];
        string gerbForm = gerbDetails[1];
        string gerbColor = gerbDetails[2];
        string gerbSymbol = gerbDetails[3];
        // All four parts must be non-empty, although the symbol part is not used for any image.
        if (!(String.IsNullOrEmpty(gerbIcon)
            || String.IsNullOrEmpty(gerbForm)
            || String.IsNullOrEmpty(gerbColor)
            || String.IsNullOrEmpty(gerbSymbol)))
        {
            // Each part is parsed with Convert.ToInt32 and shifted by one before the dictionary
            // lookup, so "0" looks up key 1. Non-numeric text makes Convert throw a
            // FormatException.
            string assetID = CoreBase.Game.Dictionary.AllianceCrestsIcons[Convert.ToInt32(gerbIcon) + 1].AssetId;
            SetImage(AllianceIconImageProperty, assetID);
            var colorDetail = CoreBase.Game.Dictionary.AllianceCrestsColors[Convert.ToInt32(gerbColor) + 1];
            // The form asset is looked up inside the chosen colour entry, so the form image
            // depends on both colour and form.
            var formDetail = colorDetail.Forms[Convert.ToInt32(gerbForm) + 1];
            assetID = formDetail.AssetId;
            SetImage(AllianceFormImageProperty, assetID);
        }
    }
}
