/*
 * Shows a confirmation about the peace-treaty boost together with its remaining time, and exposes
 * each label, the icon and the button layout as bindable properties. CreateControls fills the
 * texts from the panel's Data entries ("text", "yesText", "noText") and from Language, reads the
 * user's PeaceTreaty boost for the time, and picks a one- or two-button layout depending on
 * whether a "noAction" is present. It then starts UpdateCoroutine on PanelManager, which rewrites
 * TimeText about once a second until Clean stops it. YesClick and NoClick run the actions stored
 * in Data, so the dialog itself never decides what confirming means.
 */
using System;
using System.Collections;
using EZData;
using Braredex.Vikings.Server.API.Dictionary;
using GameManagement;
using UnityEngine;

public class DeactivateDefenceElements : DynamicControl
{
    /// <summary>
    /// Handle of the running refresh coroutine, kept so Clean can stop exactly the enumerator that
    /// CreateControls started; null before creation and after Clean.
    /// </summary>
    private IEnumerator _updateCoroutine;

    /// <summary>
    /// Backing store for InformationText, but it is exposed under the name TextProperty, so
    /// bindings must use that name rather than InformationTextProperty.
    /// </summary>
    private readonly Property<string> _privateTextProperty = new Property<string>();

    private readonly Property<Vector3> _privateInformationTextLocalPositionProperty = new Property<Vector3>();

    private readonly Property<string> _privateInformationText2Property = new Property<string>();

    private readonly Property<string> _privateYesButtonTextProperty = new Property<string>();

    private readonly Property<string> _privateNoButtonTextProperty = new Property<string>();

    private readonly Property<bool> _privateNoButtonVisibleProperty = new Property<bool>();

    private readonly Property<Vector3> _privateYesButtonPositionProperty = new Property<Vector3>();

    private readonly Property<string> _privateTimeTextProperty = new Property<string>();

    private readonly Property<string> _privateTimeToEndTextProperty = new Property<string>();

    private readonly Property<Texture2D> _privateImageProperty = new Property<Texture2D>();

    public DeactivateDefenceElements() : base("DeactivateDefence/DeactivateDefence")
    {
    }

    public Property<string> TextProperty
    {
        get
        {
            return _privateTextProperty;
        }
    }

    public string InformationText
    {
        get
        {
            return TextProperty.GetValue();
        }
        set
        {
            TextProperty.SetValue(value);
        }
    }

    public Property<Vector3> InformationTextLocalPositionProperty
    {
        get
        {
            return _privateInformationTextLocalPositionProperty;
        }
    }

    public Vector3 InformationTextLocalPosition
    {
        get
        {
            return InformationTextLocalPositionProperty.GetValue();
        }
        set
        {
            InformationTextLocalPositionProperty.SetValue(value);
        }
    }

    public Property<string> InformationText2Property
    {
        get
        {
            return _privateInformationText2Property;
        }
    }

    public string InformationText2
    {
        get
        {
            return InformationText2Property.GetValue();
        }
        set
        {
            InformationText2Property.SetValue(value);
        }
    }

    public Property<string> YesButtonTextProperty
    {
        get
        {
            return _privateYesButtonTextProperty;
        }
    }

    public string YesButtonText
    {
        get
        {
            return YesButtonTextProperty.GetValue();
        }
        set
        {
            YesButtonTextProperty.SetValue(value);
        }
    }

    public Property<string> NoButtonTextProperty
    {
        get
        {
            return _privateNoButtonTextProperty;
        }
    }

    public string NoButtonText
    {
        get
        {
            return NoButtonTextProperty.GetValue();
        }
        set
        {
            NoButtonTextProperty.SetValue(value);
        }
    }

    public Property<bool> NoButtonVisibleProperty
    {
        get
        {
            return _privateNoButtonVisibleProperty;
        }
    }

    public bool NoButtonVisible
    {
        get
        {
            return NoButtonVisibleProperty.GetValue();
        }
        set
        {
            NoButtonVisibleProperty.SetValue(value);
        }
    }

    public Property<Vector3> YesButtonPositionProperty
    {
        get
        {
            return _privateYesButtonPositionProperty;
        }
    }

    public Vector3 YesButtonPosition
    {
        get
        {
            return YesButtonPositionProperty.GetValue();
        }
        set
        {
            YesButtonPositionProperty.SetValue(value);
        }
    }

    public Property<string> TimeTextProperty
    {
        get
        {
            return _privateTimeTextProperty;
        }
    }

    public string TimeText
    {
        get
        {
            return TimeTextProperty.GetValue();
        }
        set
        {
            TimeTextProperty.SetValue(value);
        }
    }

    public Property<string> TimeToEndTextProperty
    {
        get
        {
            return _privateTimeToEndTextProperty;
        }
    }

    public string TimeToEndText
    {
        get
        {
            return TimeToEndTextProperty.GetValue();
        }
        set
        {
            TimeToEndTextProperty.SetValue(value);
        }
    }

    public Property<Texture2D> ImageProperty
    {
        get
        {
            return _privateImageProperty;
        }
    }

    public Texture2D Image
    {
        get
        {
            return ImageProperty.GetValue();
        }
        set
        {
            ImageProperty.SetValue(value);
        }
    }

    /// <summary>
    /// The action is looked up in Data at click time, not at creation; when no "yesAction" is
    /// stored the click does nothing at all, not even the click sound.
    /// </summary>
    public void YesClick()
    {
        Action yesAction = Data.Get<Action>("yesAction");
        if (yesAction != null)
        {
            SoundManager.Instance.PlaySoundByName("click_base", string.Empty);
            yesAction();
        }
    }

    /// <summary>
    /// Same pattern as YesClick: without a stored "noAction" the click is silent and does nothing.
    /// </summary>
    public void NoClick()
    {
        Action noAction = Data.Get<Action>("noAction");
        if (noAction != null)
        {
            SoundManager.Instance.PlaySoundByName("window_close", string.Empty);
            noAction();
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        Data.BoostData boostData;
        // TryGetValue leaves boostData null when the user holds no PeaceTreaty boost; TimeText
        // then stays unset, because UpdateData returns early for the same reason.
        CoreBase.Game.User.Boosts.TryGetValue(BoostType.PeaceTreaty, out boostData);
        InformationText = Data.Get<string>("text");
        InformationText2 = Language.Message.IfYouWillSpyOrAttackEffectOfPeaceTreatyWillEndYouSureYouWantToContinue;
        if (boostData != null)
        {
            TimeText = Helper.SecondsToString(boostData.RemainingTime);
        }

        TimeToEndText = Language.Message.TimeOfOperationOfPeaceTreaty;
        YesButtonText = Data.Get<string>("yesText");

        // Whether the second button appears depends on the presence of a "noAction", not on
        // "noText"; a noText without a noAction is ignored.
        if (Data.Get<Action>("noAction") != null)
        {
            NoButtonVisible = true;
            NoButtonText = Data.Get<string>("noText");
            // When no "noText" is stored the label falls back to Language.Common.Bank.
            if (Data.Get<string>("noText") == null)
            {
                NoButtonText = Language.Common.Bank;
            }
            else
            {
                NoButtonText = Data.Get<string>("noText");
            }

            // With two buttons, yes moves left to x = -125 to leave room for no; alone it is
            // centred at x = 0, and y stays -5 in both cases.
            YesButtonPosition = new Vector3(-125, -5, 0);
        }
        else
        {
            NoButtonVisible = false;
            YesButtonPosition = new Vector3(0, -5, 0);
        }

        // The icon comes from the dictionary entry for the PeaceTreaty boost type, so it is shown
        // even when the user holds no such boost.
        string iconPath = CoreBase.Game.Dictionary.BoostTypes[BoostType.PeaceTreaty].IconPath;
        SetImage(ImageProperty, iconPath);

        // The enumerator is stored before starting it so that Clean can pass the same instance to
        // StopCoroutine.
        _updateCoroutine = UpdateCoroutine();
        PanelManager.Instance.StartCoroutine(_updateCoroutine);
    }

    public override void Clean()
    {
        base.Clean();

        // Clean may run when CreateControls never started the coroutine, so the handle is checked
        // before stopping.
        if (_updateCoroutine != null)
        {
            PanelManager.Instance.StopCoroutine(_updateCoroutine);
        }

        _updateCoroutine = null;
    }

    private IEnumerator UpdateCoroutine()
    {
        // The first refresh waits one frame, since CreateControls has already set the initial
        // TimeText.
        yield return null;
        // The loop never ends by itself; only StopCoroutine in Clean ends it. Each pass then waits
        // one second of scaled time.
        while (true)
        {
            UpdateData();
            yield return new WaitForSeconds(1);
        }
    }

    private void UpdateData()
    {
        Data.BoostData boostData = null;
        // If the boost has gone, TimeText keeps its last shown value instead of being cleared.
        if (!CoreBase.Game.User.Boosts.TryGetValue(BoostType.PeaceTreaty, out boostData))
        {
            return;
        }

        Debug.Log(boostData.Time.ToString());
        TimeText = Helper.SecondsToString(boostData.RemainingTime);
    }

    /// <summary>
    /// Goes back one panel, closing this dialog without running either stored action.
    /// </summary>
    public void DefaultClick()
    {
        PanelManager.Back();
    }
}
