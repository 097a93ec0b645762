/*
 * Base panel for sending resources to an alliance member. It builds one SendResourceItem per
 * resource type in a scroll, above a bottom block showing the selected amount, the market fee and
 * the net amount. Each row reports changes through ResourceValueChanged, and the panel keeps the
 * chosen amount per type. It enforces one shared cap, the market help-size bonus, by clamping a
 * row or shrinking the others in proportion, then pushes the corrected values back under a
 * _dontUpdate guard. Sending posts every positive amount as a support march and resets the rows.
 * Subclasses supply the background and spacing layout.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    public abstract class SendResourcesPanel : CaptionPanel
    {
        #region Variables

        private Scroll _scroll;
        private SendResourceBlock _bottomBlock;

        /// <summary>
        /// One row per resource type, filled in CreateControls.
        /// </summary>
        private readonly Dictionary<Braredex.Vikings.Server.API.Dictionary.ResourceType, SendResourceItem> _resourceItems;
        /// <summary>
        /// A type gets a key only after its row has reported a value, so the clamping loops touch
        /// only rows that have already been used.
        /// </summary>
        private readonly Dictionary<Braredex.Vikings.Server.API.Dictionary.ResourceType, int> _selectedResources;
        /// <summary>
        /// Fractional parts lost when proportional reductions are truncated to int. They carry over
        /// until they add up to whole units, and are reset when a different row is edited.
        /// </summary>
        private Dictionary<Braredex.Vikings.Server.API.Dictionary.ResourceType, float> _resourcesRest;
        private Braredex.Vikings.Server.API.Dictionary.ResourceType _lastChangedType;

        private Data.AllianceMemberData _allianceMemberData;
        /// <summary>
        /// The shared cap across all rows, read once at construction and truncated to int.
        /// </summary>
        private readonly int _maximum;
        /// <summary>
        /// The fee as a fraction. For example, a bonus of 10 gives 0.1, so 1000 selected shows a
        /// fee of 100 and a total of 900.
        /// </summary>
        private readonly float _tax;
        /// <summary>
        /// True while the panel pushes values into rows, so the ResourceValueChanged events those
        /// pushes raise are ignored.
        /// </summary>
        private bool _dontUpdate;
        /// <summary>
        /// The number of slider thumbs currently held. Scrolling is allowed only at 0.
        /// </summary>
        private int _rolloverCounter;

        #endregion Variables

        #region Abstract

        protected abstract DynamicControl AddBackground();

        protected abstract void AddBgTopBorder(DynamicControl layout);

        protected abstract void AddBgSpacing(DynamicControl layout);

        protected abstract void AddBgBottomBorder(DynamicControl layout);

        protected abstract void AddScrollSpacing(DynamicControl layout);

        #endregion

        #region Base API

        public SendResourcesPanel()
        {
            _resourceItems = new Dictionary<Braredex.Vikings.Server.API.Dictionary.ResourceType, SendResourceItem>();
            _selectedResources = new Dictionary<Braredex.Vikings.Server.API.Dictionary.ResourceType, int>();
            _resourcesRest = new Dictionary<Braredex.Vikings.Server.API.Dictionary.ResourceType, float>();
            _maximum = (int)DataHelper.GetBuildingBonusSum(DictionaryInfo.BuildingType.Market, DictionaryInfo.BuildingBonusType.MaxSizeOfResourcesHelp, CoreBase.Game.User.CurrentCity.Id);
            _tax = DataHelper.GetBuildingBonusSum(DictionaryInfo.BuildingType.Market, DictionaryInfo.BuildingBonusType.DecreaseOfMarketFee, CoreBase.Game.User.CurrentCity.Id) / 100f;
        }

        /// <summary>
        /// Создает элементы интерфейса.
        /// </summary>
        protected override void CreateControls()
        {
            // The member data must be read before _bottomBlock is resolved with it. It later
            // supplies the send target's location.
            _allianceMemberData = Data.Get<Data.AllianceMemberData>("user");

            base.CreateControls();
            CoreBase.Server.City.CityResourceChanged += CityResourceChangedHandler;
            var bg = AddBackground();
            Caption = Language.Market_Dialog.Tab_ResoursesHelp;
            IsFlexibleHeight = IsFlexibleWidth = true;
            _bottomBlock = IoCSetup.Resolve<SendResourceBlock>(new object[] { _allianceMemberData });
            _bottomBlock.OnSendClick += OnSendClickHandler;
            _scroll = new Scroll();

            // The background stacks, from top to bottom: top border, scroll, spacing, bottom block
            // and bottom border.
            AddBgTopBorder(bg);
            bg.AddChild(_scroll);
            AddBgSpacing(bg);
            bg.AddChild(_bottomBlock);
            AddBgBottomBorder(bg);

            // Rows are added in a fixed order, with spacing only between rows and not after the
            // last one.
            AddResourceItem(Braredex.Vikings.Server.API.Dictionary.ResourceType.Food);
            AddScrollSpacing(_scroll);
            AddResourceItem(Braredex.Vikings.Server.API.Dictionary.ResourceType.Wood);
            AddScrollSpacing(_scroll);
            AddResourceItem(Braredex.Vikings.Server.API.Dictionary.ResourceType.Metal);
            AddScrollSpacing(_scroll);
            AddResourceItem(Braredex.Vikings.Server.API.Dictionary.ResourceType.Stone);
            AddScrollSpacing(_scroll);
            AddResourceItem(Braredex.Vikings.Server.API.Dictionary.ResourceType.Silver);
        }

        private void CityResourceChangedHandler(Data.CityResourceEventData cityResourceEventData)
        {
            _scroll.Update();
        }

        public override void Clean()
        {
            base.Clean();
            CoreBase.Server.City.CityResourceChanged -= CityResourceChangedHandler;
        }
        #endregion Base API

        #region Custom Methods

        /// <summary>
        /// Hooks the row's thumb-press and value events into this panel.
        /// </summary>
        private void AddResourceItem(Braredex.Vikings.Server.API.Dictionary.ResourceType type)
        {
            _resourceItems[type] = new SendResourceItem(type);
            _resourceItems[type].ThumbPressChanged += ScrollAllowHandler;
            _scroll.AddChild(_resourceItems[type]);
            _resourceItems[type].ResourceValueChanged += OnItemValueChangedHandler;
        }

        /// <summary>
        /// A press (false) increments the counter, and a release decrements it without going below
        /// 0. For example, two thumbs pressed and one released leaves 1, so scrolling stays
        /// blocked.
        /// </summary>
        private void ScrollAllowHandler(bool value)
        {
            if (_scroll == null)
            {
                return;
            }

            if (!value)
            {
                _rolloverCounter++;
            }
            else if (_rolloverCounter > 0)
            {
                _rolloverCounter--;
            }
            else
            {
                _rolloverCounter = 0;
            }

            _scroll.AllowScroll = _rolloverCounter == 0;
        }

        /// <summary>
        /// Keeps the sum of all selected amounts at or below _maximum, with the row just edited
        /// taking priority over the others.
        /// </summary>
        private void OnItemValueChangedHandler(Braredex.Vikings.Server.API.Dictionary.ResourceType type, int value)
        {
            if (_dontUpdate)
            {
                return;
            }

            // Leftover fractions belong to the row that was last edited. Switching rows discards
            // them, so the rounding from earlier edits does not leak into new ones.
            if (_lastChangedType != type)
            {
                _resourcesRest = new Dictionary<Braredex.Vikings.Server.API.Dictionary.ResourceType, float>();
                _lastChangedType = type;
            }

            // A single row above the cap takes the whole cap and zeroes every other known row. For
            // example, with a cap of 1000, Wood 1500 becomes 1000 and the rest become 0.
            if (value > _maximum)
            {
                value = _maximum;
                _selectedResources[type] = value;

                //set zeroes
                var keys = new List<Braredex.Vikings.Server.API.Dictionary.ResourceType>(_selectedResources.Keys);
                for (int i = 0, cnt = keys.Count; i < cnt; i++)
                {
                    if (keys[i] == type)
                    {
                        _selectedResources[keys[i]] = value;
                    }
                    else
                    {
                        _selectedResources[keys[i]] = 0;
                    }
                }

                // Pushing values into rows raises ResourceValueChanged, and the flag stops those
                // calls from re-entering this method.
                _dontUpdate = true;
                foreach (var res in _selectedResources)
                {
                    _resourceItems[res.Key].UpdateSelected(res.Value);
                }
                _dontUpdate = false;
                _bottomBlock.Selected = Helper.ConvertIntNumberToString(_maximum);
                var tax = (int)(_maximum * _tax);
                _bottomBlock.Tax = Helper.ConvertIntNumberToString(tax);
                _bottomBlock.Total = Helper.ConvertIntNumberToString(_maximum - tax);
            }
            else
            {
                _selectedResources[type] = value;
                var total = 0;
                foreach (var res in _selectedResources)
                {
                    total += res.Value;
                }
                // The others shrink by their share of the excess. For example, with a cap of 1000,
                // Food 500, Wood 400 and Metal set to 200: the excess is 100, Food loses 55 (rest
                // 0.56) to 445, and Wood loses 44 (rest 0.44) to 356, for a sum of 1001.
                if (total > _maximum)
                {
                    var diff = (float)(total - _maximum);
                    var newd = (float)(total - value);

                    var keys = new List<Braredex.Vikings.Server.API.Dictionary.ResourceType>(_selectedResources.Keys);
                    for (int i = 0, cnt = keys.Count; i < cnt; i++)
                    {
                        if (keys[i] != type)
                        {
                            var v = diff * _selectedResources[keys[i]] / newd;
                            _selectedResources[keys[i]] -= (int)v;
                            if (_resourcesRest.ContainsKey(keys[i]))
                            {
                                _resourcesRest[keys[i]] += v - (int)v;
                            }
                            else
                            {
                                _resourcesRest[keys[i]] = v - (int)v;
                            }
                        }
                    }

                    var totalRest = 0f;
                    foreach (var res in _resourcesRest)
                    {
                        totalRest += _resourcesRest[res.Key];
                    }

                    // Removes one unit at a time from the row with the largest leftover until the
                    // leftovers round to 0. In the example, Food drops to 444, giving exactly
                    // 1000.
                    do
                    {
                        // An enum value of 0 serves as the marker for "no row picked yet".
                        var maxValue = new KeyValuePair<Braredex.Vikings.Server.API.Dictionary.ResourceType, float>((Braredex.Vikings.Server.API.Dictionary.ResourceType)0, 0f);
                        totalRest = 0f;
                        foreach (var res in _resourcesRest)
                        {
                            if (maxValue.Key == (Braredex.Vikings.Server.API.Dictionary.ResourceType)0)
                            {
                                maxValue = res;
                            }
                            else if (maxValue.Value < res.Value)
                            {
                                maxValue = res;
                            }
                            totalRest += _resourcesRest[res.Key];
                        }

                        // Rounding to 4 places keeps float noise from counting as a leftover.
                        if (System.Math.Round(totalRest, 4) > 0)
                        {
                            Debug.Log("totalRest = " + totalRest);
                            _selectedResources[maxValue.Key]--;
                            _resourcesRest[maxValue.Key]--;
                            totalRest--;
                        }
                    }
                    while (System.Math.Round(totalRest) > 0);

                    _dontUpdate = true;
                    foreach (var res in _selectedResources)
                    {
                        _resourceItems[res.Key].UpdateSelected(res.Value);
                    }
                    _dontUpdate = false;
                    _bottomBlock.Selected = Helper.ConvertIntNumberToString(_maximum);
                    var tax = (int)(_maximum * _tax);
                    _bottomBlock.Tax = Helper.ConvertIntNumberToString(tax);
                    _bottomBlock.Total = Helper.ConvertIntNumberToString(_maximum - tax);
                    return;
                }

                // Under the cap, the real total is shown. For example, 800 at a fee of 0.1 gives a
                // fee of 80 and a total of 720.
                _bottomBlock.Selected = Helper.ConvertIntNumberToString(total);
                var t = (int)(total * _tax);
                _bottomBlock.Tax = Helper.ConvertIntNumberToString(t);
                _bottomBlock.Total = Helper.ConvertIntNumberToString(total - t);
            }
        }

        /// <summary>
        /// Zero amounts are dropped. With nothing left, an alert is shown instead of sending.
        /// </summary>
        private void OnSendClickHandler()
        {
            var resources = new Dictionary<Braredex.Vikings.Server.API.Dictionary.ResourceType, int>();
            foreach (var res in _selectedResources)
            {
                if (res.Value > 0)
                {
                    resources.Add(res.Key, res.Value);
                }
            }

            if (resources.Count > 0)
            {
                // Sends the support from the current city to the member's location.
                CoreBase.Server.March.SendSupport(CoreBase.Game.User.CurrentCityId, _allianceMemberData.User.Location.Point, resources);
                for (int i = 0; i < _scroll.ChildCount; i++)
                {
                    var item = _scroll.GetChild(i) as SendResourceItem;
                    if (item == null)
                    {
                        continue;
                    }

                    // ResetValues raises ResourceValueChanged with 0, which clears this row's
                    // entry in _selectedResources through the handler.
                    item.ResetValues();
                }
            }
            else
            {
                PanelManager.OpenAlertDialog(Language.Message.Attention,
                    string.Format(Language.Message.ChooseResourcesThatYouWantToSend),
                    PanelManager.Back,
                    Language.Common.Close);
            }
        }


        #endregion Custom Methods
    }
}
