/*
 * Shows the relocation conditions through EZData properties: each Property field backs one binding
 * of the "CityRelocation/CityRelocationContent" view, and the plain properties only get and set
 * its value. Check is the single place that recomputes the two marks and the Move button's state.
 * It runs once when the controls are made, then from FrameUpdate whenever its one-second timer has
 * passed, and again inside MoveClick before the action is run.
 */
using System;
using EZData;
using UnityEngine;

/// <summary>
/// Body of CityRelocationConditionsDialog: what keeps the panel's city from moving (its own
/// marches, its onslaughts), checked every second as CityManager.CheckCityMove does. Once nothing
/// does, Move is enabled and runs the panel's "action" with its "point".
/// </summary>
public class CityRelocationContent : DynamicControl
{
    /// <summary>
    /// The constructor sets the text values once; only the bool values change afterwards, from
    /// Check.
    /// </summary>
    private readonly Property<string> _privateTextProperty = new Property<string>();
    private readonly Property<string> _privateMarchesTextProperty = new Property<string>();
    private readonly Property<bool> _privateMarchesDoneProperty = new Property<bool>();
    private readonly Property<string> _privateOnslaughtsTextProperty = new Property<string>();
    private readonly Property<bool> _privateOnslaughtsDoneProperty = new Property<bool>();
    private readonly Property<string> _privateMoveButtonTextProperty = new Property<string>();
    private readonly Property<bool> _privateMoveEnabledProperty = new Property<bool>();
    /// <summary>
    /// The Time.time of the next check. Check sets it one second past its own run, so a check at
    /// 12.3 s leaves the next one to the first frame at or after 13.3 s.
    /// </summary>
    private float _nextCheck;

    public CityRelocationContent() : base("CityRelocation/CityRelocationContent")
    {
        Text = Language.Message.CityRelocateText;
        MarchesText = Language.Message.CityRelocateConditionNoMarches;
        OnslaughtsText = Language.Message.CityRelocateConditionNoOnslaughts;
        MoveButtonText = Language.Common.Move;
        IsFlexibleWidth = true;
        IsFlexibleHeight = true;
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

    public Property<string> MarchesTextProperty
    {
        get { return _privateMarchesTextProperty; }
    }

    public string MarchesText
    {
        get { return MarchesTextProperty.GetValue(); }
        set { MarchesTextProperty.SetValue(value); }
    }

    public Property<bool> MarchesDoneProperty
    {
        get { return _privateMarchesDoneProperty; }
    }

    public bool MarchesDone
    {
        get { return MarchesDoneProperty.GetValue(); }
        set { MarchesDoneProperty.SetValue(value); }
    }

    public Property<string> OnslaughtsTextProperty
    {
        get { return _privateOnslaughtsTextProperty; }
    }

    public string OnslaughtsText
    {
        get { return OnslaughtsTextProperty.GetValue(); }
        set { OnslaughtsTextProperty.SetValue(value); }
    }

    public Property<bool> OnslaughtsDoneProperty
    {
        get { return _privateOnslaughtsDoneProperty; }
    }

    public bool OnslaughtsDone
    {
        get { return OnslaughtsDoneProperty.GetValue(); }
        set { OnslaughtsDoneProperty.SetValue(value); }
    }

    public Property<string> MoveButtonTextProperty
    {
        get { return _privateMoveButtonTextProperty; }
    }

    public string MoveButtonText
    {
        get { return MoveButtonTextProperty.GetValue(); }
        set { MoveButtonTextProperty.SetValue(value); }
    }

    public Property<bool> MoveEnabledProperty
    {
        get { return _privateMoveEnabledProperty; }
    }

    public bool MoveEnabled
    {
        get { return MoveEnabledProperty.GetValue(); }
        set { MoveEnabledProperty.SetValue(value); }
    }

    /// <summary>
    /// Runs the panel's action once the city may move; the dialog stays open, so the action's own
    /// dialogs can close it.
    /// </summary>
    public void MoveClick()
    {
        // The last check may be up to a second old, so the counts are read again here and a stale
        // enabled button cannot run the action.
        Check();
        if (!MoveEnabled)
        {
            return;
        }
        SoundManager.Instance.PlaySoundByName("click_base");
        Action<Point> action = GetData<Action<Point>>("action");
        if (action != null)
        {
            // A missing "point" is passed as a new Point instead of null.
            action(GetData<Point>("point") ?? new Point());
        }
    }

    protected override void CreateControls()
    {
        base.CreateControls();
        // Checks here so the marks and the button are right before the first frame draws them.
        Check();
    }

    protected override void FrameUpdate()
    {
        if (Time.time >= _nextCheck)
        {
            Check();
        }
    }

    private void Check()
    {
        _nextCheck = Time.time + 1f;
        // With no Data, or a CityId of 0, the checks use the user's current city.
        int cityId = Data != null && Data.CityId != 0 ? Data.CityId : CoreBase.Game.User.CurrentCityId;
        MarchesDone = DataHelper.CountMarchBlockedCityRelocation(cityId) == 0;
        // Both assault counts must be zero: assault marches coming home and the city's troops in
        // assault teams.
        OnslaughtsDone = DataHelper.CountAssaultMarchBlockedCityRelocation(cityId) == 0
            && DataHelper.CountAssaultJoinBlockedCityRelocation(cityId) == 0;
        // These are the same three counts that CityManager.CheckCityMove uses, split in two so the
        // view can tick each condition on its own.
        MoveEnabled = MarchesDone && OnslaughtsDone;
    }
}
