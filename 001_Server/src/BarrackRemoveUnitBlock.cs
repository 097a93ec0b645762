/*
 * Lets the player pick how many units of the type stored under "unitId" in Data to dismiss from
 * the current city, then confirms and sends the removal to the server. The count in
 * SelectedUnitsNumber is kept in step with a slider fraction, with plus and minus buttons that
 * auto-repeat while held, and with direct changes to the count property. Each entry point sets one
 * of three source flags and calls UpdateUnitsHireValues, which reads the flags to decide whether
 * the count follows the slider or the slider follows the count, then clears them. CreateControls
 * sets the limits and subscribes the change handlers, and Clean later removes the slider and
 * keyboard ones.
 */
using System;

using Braredex.Vikings.Server.API;
using Braredex.Vikings.Server.API.Dictionary;

public class BarrackRemoveUnitBlock : ImproveBlock
{
	#region Constants

	/// <summary>
	/// Whole seconds a plus or minus button must be held before auto-repeat starts; it is compared
	/// against truncated Time.time, so the real wait falls between a fraction of a second and one
	/// second.
	/// </summary>
	private const int DELAY_TIME = 1;

	/// <summary>
	/// Fraction of MaxUnitsNumber added or removed per auto-repeat step, floored to a whole unit
	/// but never below 1: 250 units gives 2, and 50 units gives 1.
	/// </summary>
	private const float COUNTER_DELTA = 0.01f;

	#endregion

	#region Private fields

	/// <summary>
	/// Source flags for the current change; UpdateUnitsHireValues reads them to pick the sync
	/// direction and clears all three afterwards. This one is set when the count came from a button
	/// or a building refresh.
	/// </summary>
	bool _isUpdateByButtons;

	/// <summary>
	/// Set while the slider is the source, so UpdateUnitsHireValues does not write SliderValue back
	/// while that slider change is being handled.
	/// </summary>
	bool _isUpdateBySlider;

	/// <summary>
	/// Set when the count property changed directly or the input was cleared; the slider is then
	/// derived from the count.
	/// </summary>
	bool _isUpdateByInput;
	
	/// <summary>
	/// Coroutine started on PanelManager while the keyboard is shown, kept so the next keyboard
	/// change or Clean can stop it.
	/// </summary>
	private System.Collections.IEnumerator _keyboardVisibleCoroutine;

	#endregion

	/// <summary>
	/// Backing stores for the public pairs below, each exposing the property object for binding
	/// plus a plain getter and setter over it.
	/// </summary>
	readonly EZData.Property<string> _privateCaptionProperty = new EZData.Property<string>();

	readonly EZData.Property<int> _privateSelectedUnitsNumberProperty = new EZData.Property<int>();

	readonly EZData.Property<int> _privateMaxUnitsNumberProperty = new EZData.Property<int>();

	readonly EZData.Property<float> _privateSliderValueProperty = new EZData.Property<float>();

	readonly EZData.Property<int> _privateSliderStepsProperty = new EZData.Property<int>();
	
	readonly EZData.Property<string> _privateUnitsValueProperty = new EZData.Property<string>();

	readonly EZData.Property<string> _privateDescriptionTextProperty = new EZData.Property<string>();

	readonly EZData.Property<string> _privateSelectedUnitsTextProperty = new EZData.Property<string>();

	#region Constructor

	/// <summary>
	/// Initializes a new instance of the <see cref="BarrackRemoveUnitBlock"/> class.
	/// </summary>
	public BarrackRemoveUnitBlock() : base("BuildingsPanel/Barrack/Unit/BarrackRemoveUnitBlock")
	{

	}

	#endregion	

	#region Public properties

	public EZData.Property<string> CaptionProperty
	{
		get
		{
			return _privateCaptionProperty;
		}
	}

	public string Caption
	{
		get
		{
			return CaptionProperty.GetValue();
		}
		set
		{
			CaptionProperty.SetValue(value);
			
		}
	}

	public EZData.Property<int> SelectedUnitsNumberProperty
	{
		get 
		{
			return _privateSelectedUnitsNumberProperty;
		}
	}

	public int SelectedUnitsNumber 
	{
		get 
		{
			return SelectedUnitsNumberProperty.GetValue();
		}
		set 
		{
			SelectedUnitsNumberProperty.SetValue(value);
		}
	}

	public EZData.Property<int> MaxUnitsNumberProperty
	{
		get 
		{
			return _privateMaxUnitsNumberProperty;
		}
	}
	
	public int MaxUnitsNumber 
	{
		get 
		{
			return MaxUnitsNumberProperty.GetValue();
		}
		set 
		{
			MaxUnitsNumberProperty.SetValue(value);
		}
	}

	public EZData.Property<float> SliderValueProperty
	{
		get
		{
			return _privateSliderValueProperty;
		}
	}
	
	public float SliderValue 
	{
		get 
		{
			return SliderValueProperty.GetValue();
		}
		set 
		{
			SliderValueProperty.SetValue(value);
		}
	}

	public EZData.Property<int> SliderStepsProperty
	{
		get
		{
			return _privateSliderStepsProperty;
		}
	}
	
	/// <summary>
	/// Number of slider positions, set to MaxUnitsNumber + 1 so that every count from 0 to the
	/// maximum has a position.
	/// </summary>
	public int SliderSteps
	{
		get 
		{
			return SliderStepsProperty.GetValue();
		}
		set 
		{
			SliderStepsProperty.SetValue(value);
		}
	}
	
	public EZData.Property<string> UnitsValueProperty 
	{
		get 
		{
			return _privateUnitsValueProperty;
		}
	}
	
	public string UnitsValue 
	{
		get 
		{
			return UnitsValueProperty.GetValue();
		}
		set 
		{
			UnitsValueProperty.SetValue(value);
		}
	}

	public EZData.Property<string> DescriptionTextProperty
	{
		get
		{
			return _privateDescriptionTextProperty;
		}
	}

	public string DescriptionText 
	{
		get 
		{
			return DescriptionTextProperty.GetValue();
		}
		set 
		{
			DescriptionTextProperty.SetValue(value);
		}
	}

	public EZData.Property<string> SelectedUnitsTextProperty 
	{
		get 
		{
			return _privateSelectedUnitsTextProperty;
		}
	}
	
	public string SelectedUnitsText
	{
		get 
		{
			return SelectedUnitsTextProperty.GetValue();
		}
		set 
		{
			SelectedUnitsTextProperty.SetValue(value);
		}
	}

	#endregion

	#region Public methods

	/// <summary>
	/// Opens the confirmation dialog with the unit id, the count (raised to 1 when it is 0) and
	/// YesClick as the confirm callback; nothing is sent to the server here.
	/// </summary>
	public override void ImproveClick()
	{
		if (SelectedUnitsNumber == 0)
		{
			SelectedUnitsNumber = 1;
		}

		SoundManager.Instance.PlaySoundByName("remove_soldiers_alert", string.Empty);
		var data = new PanelData();
		data.Set("unitId", Data.Get<UnitId>("unitId"));
		data.Set("count", SelectedUnitsNumber);
		var action = new Action(YesClick);
		data.Set("yesClick", action);
		PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<BarrackRemoveDialog>(), data);
	}

	/// <summary>
	/// Runs only when the dialog calls back: it sends the removal for the current city, resets the
	/// count to 1 and goes back one panel.
	/// </summary>
	private void YesClick()
	{

		SoundManager.Instance.PlaySoundByName("units_disbanded", false, string.Empty);

		CoreBase.Server.Unit.Remove(CoreBase.Game.User.CurrentCityId, Data.Get<UnitId>("unitId"), SelectedUnitsNumber);
		SelectedUnitsNumber = 1;
		PanelManager.Back();
	}

	public void MinusClick()
	{
		SoundManager.Instance.PlaySoundByName("click_base", false, string.Empty);
		UpdateUnitsHireValueByMinusButton();
	}
	
	public void PlusClick()
	{
		SoundManager.Instance.PlaySoundByName("click_base", false, string.Empty);
		UpdateUnitsHireValueByPlusButton();
	}

	/// <summary>
	/// Starts a hold on minus by recording the whole second the press began and restarting the
	/// frame counter that FrameUpdate uses to pace repeats.
	/// </summary>
	public void MinusPressStart()
	{
		IsMinusPressed = true;
		TickCounter = (int)UnityEngine.Time.time;
		DeltaCounter = 0;	
	}

	public void MinusPressEnd()
	{
		IsMinusPressed = false;		
	}

	public void PlusPressStart()
	{
		IsPlusPressed = true;
		TickCounter = (int)UnityEngine.Time.time;
		DeltaCounter = 0;
	}

	public void PlusPressEnd()
	{
		IsPlusPressed = false;
	}

	/// <summary>
	/// Maps the touch or mouse x position onto a 0 to 1 fraction of the slider width, using the
	/// touched widget's bounds in camera space shifted by half the spare screen width. With the
	/// button and input flags clear, UpdateUnitsHireValues then derives the count from this
	/// fraction.
	/// </summary>
	public void SliderClick()
	{
		float touchX = UnityEngine.Application.isMobilePlatform ? UnityEngine.Input.GetTouch(0).position.x : UnityEngine.Input.mousePosition.x;
		UnityEngine.Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(UICamera.mainCamera.transform, UICamera.currentTouch.current.transform);
		float sliderStart = bounds.center.x + 0.5f * (UnityEngine.Screen.width - bounds.size.x);
		float sliderFactor = bounds.size.x;
		SliderValue = (touchX - sliderStart) / sliderFactor;
		_isUpdateBySlider = false;
		UpdateUnitsHireValues();		
	}

	/// <summary>
	/// Auto-repeat for held buttons: once the DELAY_TIME wait has passed it acts on every sixth
	/// frame, because DeltaCounter counts up from 0 to 4 and returns before resetting at 5.
	/// </summary>
	protected override void FrameUpdate()
	{
		base.FrameUpdate();

		if (!IsMinusPressed && !IsPlusPressed) return;

		if (((int)UnityEngine.Time.time) - TickCounter < DELAY_TIME) return;

		var delta = COUNTER_DELTA * MaxUnitsNumber < 1 ? 1 : (int)(COUNTER_DELTA * MaxUnitsNumber);

		if (DeltaCounter < 5)
		{
			DeltaCounter ++;			
			return;
		}

		DeltaCounter = 0;

		if (IsMinusPressed) UpdateUnitsHireValueByMinusButton(delta);
		if (IsPlusPressed) UpdateUnitsHireValueByPlusButton(delta);
	}

	/// <summary>
	/// Zeroes the count and empties the text field, then flags an input change so that the slider
	/// follows the count.
	/// </summary>
	public void ClearInput()
	{
		SelectedUnitsNumber = 0;
		var inputField = Instance.GetComponentInChildren<UIInputEx>();
		if (inputField) inputField.value = string.Empty;
		_isUpdateByInput = true;
		UpdateUnitsHireValues();
	}

	/// <summary>
	/// Turns off scrolling of a parent Scroll while the slider thumb is dragged, so the drag does
	/// not also move the list; ThumbPressEnd turns it back on.
	/// </summary>
	public void ThumbPressStart()
	{
		SwitchScrollAction(false);
	}

	public void ThumbPressEnd()
	{
		SwitchScrollAction(true);
	}

	#endregion
	
	#region Private properties

	bool IsMinusPressed { get; set; }

	bool IsPlusPressed { get; set; }

	int TickCounter { get; set; }

	int DeltaCounter { get; set; }

	#endregion

	/// <summary>
	/// Stops any keyboard coroutine and removes the slider and keyboard handlers that
	/// CreateControls added.
	/// </summary>
	public override void Clean()
	{
		base.Clean();
		
		if (_keyboardVisibleCoroutine != null)
			PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);
		_keyboardVisibleCoroutine = null;
		SliderValueProperty.OnChange -= SliderValuePropertyOnChange;
		KeyboardWrapper.Instance.VisibleChanged -= new ParameterHandler<bool>(KeyboardVisibleChangedHandler);
	}
	
	protected override void CreateControls ()
	{
		base.CreateControls ();

		Caption = Language.Units_Dialog.DismissTroop;
		Caption = Language.Message.Attention;
		ImproveButtonText = Language.Common.Dismiss;
		DescriptionText = Language.Units_Dialog.YouCanDismissTroopsOfYourForcesLocatedInCityToReduceCostOfFoodSpentOnUpkeepOfYourArmy;

		// Without a unit id the block keeps its texts but sets no limits and subscribes no
		// handlers.
		UnitId unitId = Data.Get<UnitId>("unitId");
		if (unitId == UnitId.None) return;
		DictionaryInfo.Unit unit = CoreBase.Game.Dictionary.Units[unitId];		
		Data.UnitData unitData;
		// The maximum is the number of this unit in the current city, or 0 when the city has none.
		// The slider starts at 1/Max, for example 0.1 for 10 units, and stays 0 when Max is 0 to
		// avoid dividing by zero.
		MaxUnitsNumber = CoreBase.Game.User.CurrentCity.Units.TryGetValue(unit.Id, out unitData) ? unitData.Count : 0;
		SelectedUnitsNumber = 1;
		SelectedUnitsText = Helper.FormatNumberWithSeparator(SelectedUnitsNumber, 0);
		UnitsValue = Helper.FormatNumberWithSeparator(MaxUnitsNumber, 0);
		SliderValue = MaxUnitsNumber > 0 ? (float)SelectedUnitsNumber / MaxUnitsNumber : 0.0f;
		SliderSteps = MaxUnitsNumber + 1;
		// The handlers are attached after the initial values are set, so those writes do not start
		// a recalculation.
		SliderValueProperty.OnChange += SliderValuePropertyOnChange;
		SelectedUnitsNumberProperty.OnChange += SelectedUnitInputHandler;
		KeyboardWrapper.Instance.VisibleChanged += new ParameterHandler<bool>(KeyboardVisibleChangedHandler);
	}
	
	/// <summary>
	/// Reacts only when this block is active and its own input field holds the selection. It lets
	/// the parent ListBox scroll freely while the keyboard is visible and, when the keyboard is
	/// shown, starts a helper coroutine with the list and input; any earlier coroutine is stopped
	/// first so only one runs.
	/// </summary>
	private void KeyboardVisibleChangedHandler(bool v)
	{
		if (!Instance || !Instance.activeInHierarchy)
			return;
		var input = Instance.GetComponentInChildren<UIInputEx>();
		if (!input)
		{
			CoreBase.LogWarning("Failed to fint UIInputEx");
			return;
		}
		if (UIInput.selection != input)
			return;
		var listParent = FindParent<ListBox>();
		if (listParent == null)
		{
			CoreBase.LogWarning("Failed to find parent ListBox");
			return;
		}
		listParent.AllowAnyScrollPosition = v;
		
		if (_keyboardVisibleCoroutine != null)
			PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);
		_keyboardVisibleCoroutine = null;
		if (!v)
			return;
		PanelManager.Instance.StartCoroutine(_keyboardVisibleCoroutine = Helper.KeyboardShowCoroutine(listParent, input));
	}
	
	protected override void UpdateControls ()
	{
		base.UpdateControls ();
		
		UnitsUpdated();
	}

	/// <summary>
	/// Slider writes made by UpdateUnitsHireValues during a button or input change return here,
	/// which is why those flags stay set until after the writes.
	/// </summary>
	private void SliderValuePropertyOnChange()
	{
		if (_isUpdateByButtons || _isUpdateByInput) return;
		
		_isUpdateBySlider = true;
		UpdateUnitsHireValues();
	}

	/// <summary>
	/// A building refresh keeps the chosen count and moves the slider to it, since the button flag
	/// selects that direction.
	/// </summary>
	protected override void BuildingsUpdated()
	{
		base.BuildingsUpdated();

		_isUpdateByButtons = true;
		UpdateUnitsHireValues();
	}
	
	/// <summary>
	/// Hides the block when the unit is missing from the dictionary or the current city has none of
	/// it; otherwise shows it and recalculates against the new count.
	/// </summary>
	protected override void UnitsUpdated ()
	{
		base.UnitsUpdated ();
		
		UnitId unitId = Data.Get<UnitId>("unitId");
		if (unitId == UnitId.None) return;
		DictionaryInfo.Unit unit = CoreBase.Game.Dictionary.Units[unitId];

		if (unit == null)
		{
			Visible = false;
			return;
		}

		if (!CoreBase.Game.User.CurrentCity.Units.ContainsKey(unit.Id))
		{
			Visible = false;
			return;
		}
		
		Visible = true;
		UpdateUnitsHireValues();
	}
	
	/// <summary>
	/// Runs on every change of the count, including those made by the buttons and by
	/// UpdateUnitsHireValues itself; it raises 0 to 1 and marks the count as the source, so the
	/// slider follows it.
	/// </summary>
	private void SelectedUnitInputHandler()
	{
		_isUpdateByInput = true;		
		if (SelectedUnitsNumber == 0) SelectedUnitsNumber = 1;
		UpdateUnitsHireValues();
	}

	private void UpdateUnitsHireValues()
	{
		UnitId unitId = Data.Get<UnitId>("unitId");
		if (unitId == UnitId.None) return;
		DictionaryInfo.Unit unit = CoreBase.Game.Dictionary.Units[unitId];

		Data.UnitData unitData;
		if (!CoreBase.Game.User.CurrentCity.Units.TryGetValue(unit.Id, out unitData)) return;

		// A count of zero, for example after a removal, leaves nothing to dismiss, so the panel is
		// closed.
		if (unitData.Count == 0)
		{
			PanelManager.Back();
			return;
		}

		MaxUnitsNumber = unitData.Count;
		SliderSteps = MaxUnitsNumber + 1;

		// With no button or input flag the count follows the slider: 0.37 * 40 = 14.8 rounds to
		// 15. Otherwise, unless the slider is the source, the slider follows the count: 10 / 40
		// gives 0.25.
		if (!_isUpdateByButtons && !_isUpdateByInput)
		{
           var number = UnityEngine.Mathf.RoundToInt(SliderValue * MaxUnitsNumber);
           SelectedUnitsNumber = number;
          }
		else if (!_isUpdateBySlider) 
		{
			SliderValue = (float)SelectedUnitsNumber / MaxUnitsNumber;
		}

		// The flags are cleared only after the writes above, so change handlers fired by those
		// writes still see the current source.
		_isUpdateByButtons = false;
		_isUpdateByInput = false;
		_isUpdateBySlider = false;

		UnitsValue = Helper.FormatNumberWithSeparator(MaxUnitsNumber, 0);
		SelectedUnitsText = SelectedUnitsNumber > 0 ? Helper.FormatNumberWithSeparator(SelectedUnitsNumber, 0) : "0";
	}

	/// <summary>
	/// Lowers the count by count units (1 per click, the computed delta when held), not below 0,
	/// then syncs the slider from the count.
	/// </summary>
	private void UpdateUnitsHireValueByMinusButton(int count = 1)
	{
		if (SelectedUnitsNumber - count < 0) 
		{
			SelectedUnitsNumber = 0;
		}
		else
		{
			SelectedUnitsNumber -= count;
		}

		_isUpdateByButtons = true;
		UpdateUnitsHireValues();
	}

	/// <summary>
	/// Raises the count, clamped to MaxUnitsNumber: with 40 units, 39 plus a delta of 2 gives 40.
	/// </summary>
	private void UpdateUnitsHireValueByPlusButton(int count = 1)
	{
		if (SelectedUnitsNumber + count > MaxUnitsNumber)
		{
			SelectedUnitsNumber = MaxUnitsNumber;
		}
		else
		{
			SelectedUnitsNumber += count;
		}

		_isUpdateByButtons = true;
		UpdateUnitsHireValues();
	}

	/// <summary>
	/// Does nothing unless the direct parent is a Scroll.
	/// </summary>
	private void SwitchScrollAction(bool value)
	{
		if (!(Parent is Scroll)) return;
		var scroll = (Scroll)Parent;
		scroll.AllowScroll = value;
	}

}
