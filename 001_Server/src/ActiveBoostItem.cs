/*
 * Shows one active boost of the user as a list row: description, remaining time, progress and
 * icon, each held in an EZData Property so the row's view can bind to it. The constructor starts a
 * coroutine on PanelManager that calls UpdateData right away and then once a second. UpdateData
 * reads the boost of this row's BoostType from the user's Boosts. Once that boost is gone,
 * UpdateData clears _isActive and calls Clean, which stops the coroutine. Subclasses override
 * UpdateData and must set _isActive to keep the loop going.
 */
using System;
using System.Collections;
using Data;
using EZData;
using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;
using UnityEngine;

public class ActiveBoostItem : DynamicControl
{
    /// <summary>
    /// Set by UpdateData on each tick, and the loop keeps running only while it is true. It starts
    /// false, so if no user is loaded on the first call, the loop ends after that call.
    /// </summary>
    protected bool _isActive;
    private readonly BoostType _type;

    /// <summary>
    /// Kept so Clean can stop this exact enumerator, since StopCoroutine needs the instance that
    /// was started.
    /// </summary>
    private IEnumerator _updateCoroutine;

    public ActiveBoostItem(BoostType type)
        : base("ActiveBoostItem")
    {
        _type = type;
        // Unity runs a coroutine up to its first yield inside StartCoroutine, so UpdateData, or a
        // subclass override, runs here before MoreAbout and IsInfo are set below.
        _updateCoroutine = UpdateCoroutine();
        PanelManager.Instance.StartCoroutine(_updateCoroutine);
        MoreAbout = string.Empty;
        // The ItemsBonusInfo row becomes an info row whose MoreAbout is the localized link text in
        // [u]…[-] label markup; every other type keeps MoreAbout empty.
        if (_type == BoostType.ItemsBonusInfo)
        {
            IsInfo = true;
            MoreAbout = "[u]" + Language.Bank_Dialog.MoreInfoOnItemBonuses + "[-]";
        }
    }

    #region datas

    /// <summary>
    /// Each value below has a private Property for the view to bind to and a plain accessor that
    /// reads or writes through it.
    /// </summary>
    readonly Property<string> _privateDescriptionProperty = new Property<string>();

    public Property<string> DescriptionProperty
    {
        get { return _privateDescriptionProperty; }
    }

    public String Description
    {
        get { return DescriptionProperty.GetValue(); }
        set { DescriptionProperty.SetValue(value); }
    }

    readonly Property<string> _privateMoreAboutProperty = new Property<string>();

    public Property<string> MoreAboutProperty
    {
        get { return _privateMoreAboutProperty; }
    }

    public String MoreAbout
    {
        get { return MoreAboutProperty.GetValue(); }
        set { MoreAboutProperty.SetValue(value); }
    }
    
    readonly Property<string> _privateRemainingTimeProperty = new Property<string>();

    public Property<string> RemainingTimeProperty
    {
        get { return _privateRemainingTimeProperty; }
    }

    public String RemainingTime
    {
        get { return RemainingTimeProperty.GetValue(); }
        set { RemainingTimeProperty.SetValue(value); }
    }

    readonly Property<float> _privateProgressProperty = new Property<float>();

    public Property<float> ProgressProperty
    {
        get { return _privateProgressProperty; }
    }

    public float Progress
    {
        get { return ProgressProperty.GetValue(); }
        set { ProgressProperty.SetValue(value); }
    }

    readonly Property<Texture2D> _privateIconTextureProperty = new Property<Texture2D>();

    public Property<Texture2D> IconTextureProperty
    {
        get { return _privateIconTextureProperty; }
    }

    public Texture2D IconTexture
    {
        get { return IconTextureProperty.GetValue(); }
        set { IconTextureProperty.SetValue(value); }
    }

    readonly Property<bool> _privateIsInfoProperty = new Property<bool>();

    public Property<bool> IsInfoProperty
    {
        get { return _privateIsInfoProperty; }
    }

    public bool IsInfo
    {
        get { return IsInfoProperty.GetValue(); }
        set { IsInfoProperty.SetValue(value); }
    }
    
    /// <summary>
    /// True only while the row is held down: PressStart sets it and PressEnd clears it.
    /// </summary>
    readonly Property<bool> _privateUberEffectEnableProperty = new Property<bool>();
    
    public Property<bool> UberEffectEnableProperty
    {
        get { return _privateUberEffectEnableProperty; }
    }
    
    public bool UberEffectEnable
    {
        get { return UberEffectEnableProperty.GetValue(); }
        set { UberEffectEnableProperty.SetValue(value); }
    }
    
    public void PressStart()
    {
        UberEffectEnable = true;
    }
    
    public void PressEnd()
    {
        UberEffectEnable = false;
    }
    
    #endregion datas

    private IEnumerator UpdateCoroutine()
    {
        while (true)
        {
            UpdateData();
            if (!_isActive)
                yield break;
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Stops the update loop before the base cleanup; UpdateData calls this itself when the boost
    /// has left the user's Boosts.
    /// </summary>
    public override void Clean()
    {
        PanelManager.Instance.StopCoroutine(_updateCoroutine);
        _updateCoroutine = null;
        
        base.Clean();
    }

    /// <summary>
    /// With no user loaded this changes nothing, not even _isActive.
    /// </summary>
    public virtual void UpdateData()
    {
        if (CoreBase.Game.User == null) return;

        BoostData boostData;
        // A missing boost means the row marks itself inactive and cleans itself up.
        if (!CoreBase.Game.User.Boosts.TryGetValue(_type, out boostData))
        {
            _isActive = false;
            Clean();
            return;
        }

        _isActive = true;

        Description = GetLocalizedActiveBoostDescription(boostData);
        RemainingTime = Helper.SecondsToString(boostData.RemainingTime);
        // A TotalTime of 0 gives a progress of 0 instead of dividing by it.
        Progress = boostData.TotalTime != 0 ? 1f - boostData.RemainingTime / boostData.TotalTime : 0;

        DictionaryInfo.Item item;
        // The icon of the item that granted the boost is preferred; without a matching item, the
        // boost type's own icon path is used.
        if (CoreBase.Game.Dictionary.Items.TryGetValue(boostData.BoostItemId, out item))
        {
            SetImage(IconTextureProperty, item.IconURL);
        }
        else
        {
            var iconUrl = CoreBase.Game.Dictionary.BoostTypes[_type].IconPath;
            SetImage(IconTextureProperty, iconUrl);
        }
    }

    /// <summary>
    /// The boost type's numeric value indexes ActiveBoostsDescription and boostData.Value fills
    /// {0}; for example, an entry "+{0}%" with Value 20 gives "+20%".
    /// </summary>
    protected static string GetLocalizedActiveBoostDescription(BoostData boostData)
    {
        var index = (int)boostData.Id;

        // AutoBuildQueue returns its entry as is, with no formatting and without the bounds check
        // below.
        if (boostData.Id == BoostType.AutoBuildQueue)
            return Language.Boosts.ActiveBoostsDescription[index];

        // An index past the list's end or an empty entry yields an empty string.
        return index < Language.Boosts.ActiveBoostsDescription.Count
            ? String.IsNullOrEmpty(Language.Boosts.ActiveBoostsDescription[index])
                  ? String.Empty
                  : String.Format(Language.Boosts.ActiveBoostsDescription[index], boostData.Value)
            : string.Empty;
    }
}
