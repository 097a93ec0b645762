/*
 * Drives one resource row of the send form: a slider holding a 0..1 fraction and a numeric input
 * kept in step with it. Both are capped at the smaller of the city's stock and the market's
 * help-size bonus. Slider moves set the number to fraction × maximum, and typed numbers set the
 * slider to number ÷ maximum. Two skip flags swallow the echo event that each sync write triggers.
 * Changes raise ResourceValueChanged with the resource type and amount, so the owning panel can
 * enforce a shared limit. City resource changes refresh the cap, and keyboard visibility adjusts
 * scrolling of the parent ListBox.
 */
namespace UnityEngine
{
    public class SendResourceItem : DynamicControl
    {
        #region Variables

        /// <summary>
        /// Each backing EZData property is created once and never replaced. A ...Property getter
        /// exposes it for binding, and a plain value property wraps it. The constructor's OnChange
        /// subscriptions attach to these same objects.
        /// </summary>
        private readonly EZData.Property<bool> _privateFoodIconProperty = new EZData.Property<bool>();
        private readonly EZData.Property<bool> _privateWoodIconProperty = new EZData.Property<bool>();
        private readonly EZData.Property<bool> _privateStoneIconProperty = new EZData.Property<bool>();
        private readonly EZData.Property<bool> _privateMetalIconProperty = new EZData.Property<bool>();
        private readonly EZData.Property<bool> _privateSilverIconProperty = new EZData.Property<bool>();
        private readonly EZData.Property<string> _privateNameProperty = new EZData.Property<string>();
        private readonly EZData.Property<float> _privateSliderValueProperty = new EZData.Property<float>();
        private readonly EZData.Property<float> _privateSliderStepsProperty = new EZData.Property<float>();
        private readonly EZData.Property<int> _privateSelectedNumberProperty = new EZData.Property<int>();
        private readonly EZData.Property<string> _privateMaxNumberStringProperty = new EZData.Property<string>();
        private readonly EZData.Property<long> _privateMaxNumberProperty = new EZData.Property<long>();
        private readonly EZData.Property<bool> _privateSliderButtonVisibleProperty = new EZData.Property<bool>();
        private readonly EZData.Property<bool> _privateDisabledBtnVisibleProperty = new EZData.Property<bool>();

        public EZData.Property<bool> FoodIconProperty
        {
            get { return _privateFoodIconProperty; }
        }

        /// <summary>
        ///     Является ли данный ресурс ресурсом пквы (зерном)
        /// </summary>
        public bool FoodIcon
        {
            get { return FoodIconProperty.GetValue(); }
            set { FoodIconProperty.SetValue(value); }
        }

        public EZData.Property<bool> WoodIconProperty
        {
            get { return _privateWoodIconProperty; }
        }

        /// <summary>
        /// Represents whether the resource is wood or not.
        /// </summary>
        public bool WoodIcon
        {
            get { return WoodIconProperty.GetValue(); }
            set { WoodIconProperty.SetValue(value); }
        }

        public EZData.Property<bool> StoneIconProperty
        {
            get { return _privateStoneIconProperty; }
        }

        /// <summary>
        /// Represents whether the resource is Stone.
        /// </summary>
        public bool StoneIcon
        {
            get { return StoneIconProperty.GetValue(); }
            set { StoneIconProperty.SetValue(value); }
        }

        public EZData.Property<bool> MetalIconProperty
        {
            get { return _privateMetalIconProperty; }
        }

        /// <summary>
        /// Represents whether resource is metal.
        /// </summary>
        public bool MetalIcon
        {
            get { return MetalIconProperty.GetValue(); }
            set { MetalIconProperty.SetValue(value); }
        }

        public EZData.Property<bool> SilverIconProperty
        {
            get { return _privateSilverIconProperty; }
        }

        /// <summary>
        /// Represents whether the resource is silver or not.
        /// </summary>
        public bool SilverIcon
        {
            get { return SilverIconProperty.GetValue(); }
            set { SilverIconProperty.SetValue(value); }
        }

        public EZData.Property<string> NameProperty
        {
            get { return _privateNameProperty; }
        }

        /// <summary>
        /// Имя выбранрого ресурса
        /// </summary>
        public string Name
        {
            get { return NameProperty.GetValue(); }
            set { NameProperty.SetValue(value); }
        }

        public EZData.Property<float> SliderValueProperty
        {
            get { return _privateSliderValueProperty; }
        }

        /// <summary>
        /// Выбранное значение процентного ресурса
        /// </summary>
        public float SliderValue
        {
            // Read as a fraction of MaxNumber by UpdateSelectedNumber. For example, 0.25 with
            // MaxNumber 2000 gives SelectedNumber 500.
            get { return SliderValueProperty.GetValue(); }
            set { SliderValueProperty.SetValue(value); }
        }

        public EZData.Property<float> SliderStepsProperty
        {
            get { return _privateSliderStepsProperty; }
        }

        /// <summary>
        /// Шаг ресусов в процентах
        /// </summary>
        public float SliderSteps
        {
            get { return SliderStepsProperty.GetValue(); }
            set { SliderStepsProperty.SetValue(value); }
        }

        public EZData.Property<int> SelectedNumberProperty
        {
            get { return _privateSelectedNumberProperty; }
        }

        /// <summary>
        /// Выбранное значение ресурса
        /// </summary>
        public int SelectedNumber
        {
            get { return SelectedNumberProperty.GetValue(); }
            set { SelectedNumberProperty.SetValue(value); }
        }

        public EZData.Property<string> MaxNumberStringProperty
        {
            get { return _privateMaxNumberStringProperty; }
        }

        /// <summary>
        /// Максимальное значение в строковой форме ресурсов
        /// </summary>
        public string MaxNumberString
        {
            get { return MaxNumberStringProperty.GetValue(); }
            set { MaxNumberStringProperty.SetValue(value); }
        }

        public EZData.Property<long> MaxNumberProperty
        {
            get { return _privateMaxNumberProperty; }
        }

        /// <summary>
        /// Максимальное значение ресурсов
        /// </summary>
        public long MaxNumber
        {
            // Whenever the cap is refreshed, a value of 0 switches the row to its disabled look
            // via DisabledBtnVisible and SliderButtonVisible.
            get { return MaxNumberProperty.GetValue(); }
            set { MaxNumberProperty.SetValue(value); }
        }

        public EZData.Property<bool> SliderButtonVisibleProperty
        {
            get { return _privateSliderButtonVisibleProperty; }
        }

        /// <summary>
        /// Видимость кнопки слайдера добавления ресурсов
        /// </summary>
        public bool SliderButtonVisible
        {
            get { return SliderButtonVisibleProperty.GetValue(); }
            set { SliderButtonVisibleProperty.SetValue(value); }
        }

        public EZData.Property<bool> DisabledBtnVisibleProperty
        {
            get { return _privateDisabledBtnVisibleProperty; }
        }

        /// <summary>
        /// Видимость недоступного поля для ресурсов
        /// </summary>
        public bool DisabledBtnVisible
        {
            get { return DisabledBtnVisibleProperty.GetValue(); }
            set { DisabledBtnVisibleProperty.SetValue(value); }
        }

        #endregion Variables

        #region Events

        /// <summary>
        /// Обработчик событий изменения значений ресурсов
        /// </summary>
        public event Parameter2Handler<Braredex.Vikings.Server.API.Dictionary.ResourceType, int> ResourceValueChanged;

        /// <summary>
        /// Обработчик события удержания и отпускания слайдера мышкой (пальцем)
        /// </summary>
        public event ParameterHandler<bool> ThumbPressChanged;

        #endregion Events

        #region TechVariables

        /// <summary>
        /// Fixed for the lifetime of the row. It selects the label and icon, and which stock is
        /// counted for the cap.
        /// </summary>
        private readonly Braredex.Vikings.Server.API.Dictionary.ResourceType _resourceType;
        /// <summary>
        /// Handle of the running keyboard coroutine, kept so a later keyboard change or Clean can
        /// stop it.
        /// </summary>
        private System.Collections.IEnumerator _keyboardVisibleCoroutine;
        /// <summary>
        /// Set just before a programmatic SliderValue write, so the resulting
        /// SliderValueOnChangeHandler call is ignored instead of recomputing SelectedNumber.
        /// </summary>
        private bool _skipSliderUpdate;
        /// <summary>
        /// Set just before UpdateSelectedNumber writes SelectedNumber, so SelectedInputHandler
        /// ignores that echo instead of moving the slider back.
        /// </summary>
        private bool _skipValueUpdate;

        #endregion TechVariables

        #region Database API

        /// <summary>
        /// The cap is computed first because both visibility flags depend on MaxNumber. The
        /// handlers are attached only after the initial zeroing, so those writes trigger no sync
        /// and no event.
        /// </summary>
        public SendResourceItem(Braredex.Vikings.Server.API.Dictionary.ResourceType resourceType) : base("BuildingsPanel/Market/SendResourceItem")
        {
            _skipSliderUpdate = false;
            _skipValueUpdate = false;

            _resourceType = resourceType;
            UpdateMaxValue();
            DisabledBtnVisible = MaxNumber == 0;
            SliderButtonVisible = MaxNumber != 0;
            SliderSteps = 0;
            SliderValue = 0;
            SelectedNumber = 0;

            SliderValueProperty.OnChange += SliderValueOnChangeHandler;
            SelectedNumberProperty.OnChange += SelectedInputHandler;
            CoreBase.Game.CityManager.ResourcesChanged += ResourcesChangedHandler;
        }

        /// <summary>
        /// Returns the row to zero, for example after a send. The cap is re-read from the current
        /// stock, and the final ResourceValueChanged reports 0 so the owner's totals drop this
        /// resource.
        /// </summary>
        public void ResetValues()
        {
            _skipSliderUpdate = false;
            _skipValueUpdate = false;
            SliderSteps = 0;
            SliderValue = 0;
            SelectedNumber = 0;
            UpdateMaxValue();
            UpdateSliderValue();
            DisabledBtnVisible = MaxNumber == 0;
            SliderButtonVisible = MaxNumber != 0;
            ResourceValueChanged?.Invoke(_resourceType, SelectedNumber);
        }

        protected override void UpdateControls()
        {
            base.UpdateControls();

            // Computes the same cap as UpdateMaxValue, but assigns it unconditionally, with the
            // bonus cast to long. It also moves the slider back to 0.
            var count = DataHelper.GetResourceCount(_resourceType);
            var bonus = DataHelper.GetBuildingBonusSum(DictionaryInfo.BuildingType.Market, DictionaryInfo.BuildingBonusType.MaxSizeOfResourcesHelp, CoreBase.Game.User.CurrentCity.Id);
            MaxNumber = System.Math.Min(count, (long)bonus);
            MaxNumberString = Helper.FormatNumberWithSeparator(MaxNumber);

            SliderValue = 0;
        }

        /// <summary>
        /// Создает элементы интерфейса.
        /// </summary>
        protected override void CreateControls()
        {
            // HideIcons runs first, so exactly one icon is on for the five handled types. Any
            // other type leaves every icon off and Name unset.
            SliderValue = 0;
            SelectedNumber = 0;

            HideIcons();
            switch (_resourceType)
            {
                case Braredex.Vikings.Server.API.Dictionary.ResourceType.Food:
                    Name = Language.Common.Food;
                    FoodIcon = true;
                    break;
                case Braredex.Vikings.Server.API.Dictionary.ResourceType.Wood:
                    Name = Language.Common.Wood;
                    WoodIcon = true;
                    break;
                case Braredex.Vikings.Server.API.Dictionary.ResourceType.Metal:
                    Name = Language.Common.Metal;
                    MetalIcon = true;
                    break;
                case Braredex.Vikings.Server.API.Dictionary.ResourceType.Stone:
                    Name = Language.Common.Stone;
                    StoneIcon = true;
                    break;
                case Braredex.Vikings.Server.API.Dictionary.ResourceType.Silver:
                    Name = Language.Common.Silver;
                    SilverIcon = true;
                    break;
            }

            // Subscribed here and removed in Clean.
            KeyboardWrapper.Instance.VisibleChanged += KeyboardVisibleChangedHandler;
        }

        private void HideIcons()
        {
            WoodIcon = false;
            FoodIcon = false;
            StoneIcon = false;
            MetalIcon = false;
            SilverIcon = false;
        }

        /// <summary>
        /// Выполняет необходимые действия
        /// </summary>
        public override void Clean()
        {
            base.Clean();
            // The coroutine is stopped before its handle is dropped. Clearing ResourceValueChanged
            // detaches every subscriber, including the owning panel.
            if (_keyboardVisibleCoroutine != null)
            {
                PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);
            }
            _keyboardVisibleCoroutine = null;
            KeyboardWrapper.Instance.VisibleChanged -= KeyboardVisibleChangedHandler;
            SliderValueProperty.OnChange -= SliderValueOnChangeHandler;
            CoreBase.Game.CityManager.ResourcesChanged -= ResourcesChangedHandler;
            ResourceValueChanged = null;
        }

        /// <summary>
        /// Lets the owning panel push a corrected amount through the same path as typed input. The
        /// slider follows, and the ResourceValueChanged this raises is ignored by the panel while
        /// its _dontUpdate flag is set.
        /// </summary>
        public void UpdateSelected(int value)
        {
            SelectedNumber = value;
            SelectedInputHandler();
        }

        /// <summary>
        /// A press reports false and a release reports true. SendResourcesPanel counts each false
        /// as a held thumb and blocks scrolling until the count returns to 0.
        /// </summary>
        public void ThumbPressStart()
        {
            ThumbPressChanged?.Invoke(false);
        }

        public void ThumbPressEnd()
        {
            ThumbPressChanged?.Invoke(true);
        }
        
        #endregion Database API

        protected void UpdateSelectedNumber()
        {
            // The int cast truncates. For example, a slider at 0.3337 with MaxNumber 1000 selects
            // 333.
            SelectedNumber = (int)(SliderValue * MaxNumber);
            ResourceValueChanged?.Invoke(_resourceType, SelectedNumber);
        }

        protected void UpdateSliderValue()
        {
            // This is float division, so MaxNumber 0 gives NaN or infinity rather than an
            // exception, and the zero check below then forces the slider to 0. For example, 500 /
            // 2000 gives 0.25.
            var value = ((float)SelectedNumber) / MaxNumber; // 0..1
            if (value != SliderValue)
            {
                if (MaxNumber == 0)
                {
                    SliderValue = 0;
                    return;
                }

                // Marks the slider write below as a sync echo, so it is not converted back into
                // SelectedNumber.
                _skipSliderUpdate = true;
                SliderValue = value;
                ResourceValueChanged?.Invoke(_resourceType, SelectedNumber);
            }

        }

        protected void UpdateMaxValue()
        {
            // The cap is the smaller of stock and the truncated market bonus. For example, stock
            // 3000 with bonus 2000 gives MaxNumber 2000. The display string is reformatted only
            // when the cap actually changes.
            var count = DataHelper.GetResourceCount(_resourceType);
            var bonus = (int)DataHelper.GetBuildingBonusSum(DictionaryInfo.BuildingType.Market, DictionaryInfo.BuildingBonusType.MaxSizeOfResourcesHelp, CoreBase.Game.User.CurrentCity.Id);
            var m = System.Math.Min(count, bonus);
            if (m != MaxNumber)
            {
                MaxNumber = m;
                MaxNumberString = Helper.FormatNumberWithSeparator(MaxNumber);
            }
        }

        /// <summary>
        /// An echo from UpdateSelectedNumber clears the flag and stops here. Genuine input
        /// re-derives the slider fraction and reports the new amount.
        /// </summary>
        private void SelectedInputHandler()
        {
            if (_skipValueUpdate)
            {
                _skipValueUpdate = false;
                return;
            }
            _skipSliderUpdate = true;
            UpdateSliderValue();
        }

        /// <summary>
        /// An echo from UpdateSliderValue clears the flag and stops here. A genuine slider move
        /// recomputes SelectedNumber and reports it.
        /// </summary>
        private void SliderValueOnChangeHandler()
        {
            if (_skipSliderUpdate)
            {
                _skipSliderUpdate = false;
                return;
            }
            _skipValueUpdate = true;
            UpdateSelectedNumber();
        }

        /// <summary>
        /// Acts only while the row is shown in the hierarchy and its own input holds the current
        /// selection, so the other rows ignore the event.
        /// </summary>
        private void KeyboardVisibleChangedHandler(bool v)
        {
            if (Instance == null || !Instance.activeInHierarchy)
            {
                return;
            }

            var input = Instance.GetComponentInChildren<UIInputEx>();
            if (input == null)
            {
                CoreBase.LogWarning("Failed to fint UIInputEx");
                return;
            }

            if (UIInputBase.selection != input)
            {
                return;
            }

            var listBox = this.FindParent<ListBox>();
            if (listBox == null)
            {
                CoreBase.LogWarning("Failed to find parent ListBox");
                return;
            }

            // Unrestricted scroll positions are allowed only while the keyboard is up. Any
            // previous coroutine is stopped, and a new one starts only when the keyboard is shown.
            listBox.AllowAnyScrollPosition = v;
            if (_keyboardVisibleCoroutine != null)
            {
                PanelManager.Instance.StopCoroutine(_keyboardVisibleCoroutine);
            }
            _keyboardVisibleCoroutine = null;
            if (!v)
            {
                return;
            }

            // The handle is stored in the same expression, so Clean or the next keyboard change
            // can stop this coroutine.
            PanelManager.Instance.StartCoroutine(_keyboardVisibleCoroutine = Helper.KeyboardShowCoroutine(listBox, input));
        }

        /// <summary>
        /// Converts a tap or click into a slider fraction using the widget's left edge in screen
        /// pixels. For example, with Screen.width 1000, bounds centre 0 and width 400, the left
        /// edge is 300, so x = 400 gives 0.25.
        /// </summary>
        public void SliderClick()
        {
            // touch pad support
            var x = Application.isMobilePlatform ? Input.GetTouch(0).position.x : Input.mousePosition.x;
            var bounds = NGUIMath.CalculateRelativeWidgetBounds(UICamera.mainCamera.transform, UICamera.currentTouch.current.transform);
            var xBoundz = bounds.center.x + 0.5f * (Screen.width - bounds.size.x);
            var sizez = bounds.size.x;

            SliderValue = (x - xBoundz) / sizez;
            // Clears the flag so the explicit handler call below is not skipped as an echo, and
            // SelectedNumber follows the new fraction.
            _skipSliderUpdate = false;
            SliderValueOnChangeHandler();
        }

        /// <summary>
        /// When stock changes, the cap is refreshed and the slider is repositioned against it. The
        /// row is disabled when nothing can be sent.
        /// </summary>
        private void ResourcesChangedHandler()
        {
            UpdateMaxValue();
            UpdateSliderValue();
            DisabledBtnVisible = MaxNumber == 0;
            SliderButtonVisible = MaxNumber != 0;
        }
    }
}
