/*
 * Lists the alliance's assaults as clickable rows in a scroll, and shows a message block whenever
 * no row is present. If the user is in an alliance, the constructor subscribes to AssaultManager
 * add and delete events and requests the list. AssaultAddHandler stores each list it receives,
 * FillPanel adds rows only for ids not yet shown, and AssaultDeleteHandler removes single rows.
 * UpdateEmptyMessage recounts the rows after each change and raises ProgressStarted or
 * ProgressFinished to match. If the control's Data holds a "showAssault" entry, that assault's
 * details open once a MilitaryBlock building panel has opened.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class MilitaryBlockAssaultListContent : DynamicControl, ITabProgressContent
    {
        /// <summary>
        /// Holds AssaultListItem rows mixed with spacing controls. It stays null until Initialize
        /// runs, which is why the handlers check it before use.
        /// </summary>
        protected Scroll _scroll;
        private MessageBlock _message;
        /// <summary>
        /// The last list delivered by AssaultAdd. It is null until the first delivery, and
        /// FillPanel does nothing until then.
        /// </summary>
        private List<AssaultData> _assaultList;

        public event EmptyHandler ProgressStarted;

        public event EmptyHandler ProgressFinished;

        /// <summary>
        /// True while at least one assault row is listed, as set by StartProgress and StopProgress.
        /// </summary>
        public bool IsProgressActive { get; private set; }

        /// <summary>
        /// Outside an alliance nothing is subscribed or requested. Only the explanatory message
        /// appears later. Otherwise results come back through AssaultAddHandler.
        /// </summary>
        public MilitaryBlockAssaultListContent() : base("EmptyControlWithBackground")
        {
            if (CoreBase.Game.User.Alliance == null)
            {
                return;
            }

            CoreBase.Game.AssaultManager.AssaultAdd += AssaultAddHandler;
            CoreBase.Game.AssaultManager.AssaultDelete += AssaultDeleteHandler;
            CoreBase.Game.AssaultManager.RequestAssaultList();
        }

        /// <summary>
        /// Removing a C# event handler that was never added does nothing, so these removals run
        /// unconditionally. That matters because the constructor may have skipped the
        /// subscriptions.
        /// </summary>
        public override void Clean()
        {
            base.Clean();
            CoreBase.Game.AssaultManager.AssaultAdd -= AssaultAddHandler;
            CoreBase.Game.AssaultManager.AssaultDelete -= AssaultDeleteHandler;

            PanelManager.Instance.PanelOpened -= PanelOpenedHandler;
            CoreBase.Game.AllianceManager.AllianceChanged -= AllianceChangedHandler;
        }

        /// <summary>
        /// Raises ProgressStarted on every call, even when progress is already active. Subscribers
        /// may therefore see repeated events.
        /// </summary>
        protected void StartProgress()
        {
            IsProgressActive = true;
            if (ProgressStarted != null)
            {
                ProgressStarted();
            }
        }

        protected void StopProgress()
        {
            IsProgressActive = false;
            if (ProgressFinished != null)
            {
                ProgressFinished();
            }
        }

        protected override void CreateControls()
        {
            IsFlexibleWidth = IsFlexibleHeight = true;
            base.CreateControls();

            Initialize();
        }

        protected virtual void AddTopBorder()
        {
            AddChild(new VBorderSpacingControl(20));
        }

        protected virtual void AddBottomBorder()
        {
            AddChild(new VBorderSpacingControl(7));
        }

        protected virtual void AddScrollSpacing()
        {
            _scroll.AddChild(new VBorderSpacingControl(7));
        }


        #region Custom methods

        /// <summary>
        /// Also rebuilds the content after an alliance change, once CleanChilds has emptied it. The
        /// message text depends on membership, and the message stays visible until
        /// UpdateEmptyMessage finds rows.
        /// </summary>
        private void Initialize()
        {
            AddTopBorder();

            if (CoreBase.Game.User.Alliance == null)
            {
                _message = new MilitaryBlockMessageBlock(Language.WarBloc_Dialog.OnlyClanMembersCanFormOnslaughtsOrParticipateInThem);
            }
            else
            {
                _message = new HospitalMessageBlock(Language.WarBloc_Dialog.AvailableOnslaughtsIsMissing);
            }

            AddChild(_message);

            _scroll = new Scroll();
            AddChild(_scroll);
            _message.Visible = true;

            AddBottomBorder();

            // Paired with the removal in AllianceChangedHandler just before re-initialising, so
            // repeated rebuilds keep a single subscription.
            CoreBase.Game.AllianceManager.AllianceChanged+=AllianceChangedHandler;
            FillPanel();
        }

        /// <summary>
        /// When the alliance is removed, every panel is closed. Any other update type rebuilds the
        /// whole content so the message and rows match the new state.
        /// </summary>
        private void AllianceChangedHandler(UpdateTypes v)
        {
            if (v == UpdateTypes.Remove)
            {
                PanelManager.CloseAll();
            }
            else
            {
                CoreBase.Game.AllianceManager.AllianceChanged -= AllianceChangedHandler;
                CleanChilds();
                Initialize();
                Update();
            }
        }

        /// <summary>
        /// Fires only for a panel whose data carries a MilitaryBlock building. It unsubscribes
        /// first, so the assault saved under "showAssault" is opened exactly once.
        /// </summary>
        private void PanelOpenedHandler(DynamicControl v)
        {
            if (v.Data.Get<Data.BuildingData>("buildingData") != null &&
                v.Data.Get<Data.BuildingData>("buildingData").Building.Type == DictionaryInfo.BuildingType.MilitaryBlock)
            {
                PanelManager.Instance.PanelOpened -= PanelOpenedHandler;
                ItemClickedHandler(Data.Get<AssaultData>("showAssault"));
            }
        }

        /// <summary>
        /// Updates the stored list and the scroll separately, because rows are matched by assault
        /// id rather than by list position.
        /// </summary>
        private void AssaultDeleteHandler(string asid)
        {
            if (_assaultList == null)
            {
                return;
            }

            // Removes only the first assault with this id, then stops the loop, since the list has
            // been modified.
            for (int i = 0; i < _assaultList.Count; i++)
            {
                var assaultData = _assaultList[i];
                if (assaultData.Id == asid)
                {
                    _assaultList.Remove(assaultData);
                    break;
                }
            }

            if (_assaultList.Count == 0)
            {
                StopProgress();
            }

            if (_scroll == null)
            {
                return;
            }

            // The index counts every scroll child, spacers included, so it can be passed straight
            // to GetChild. A result of -1 means no row is shown for this id.
            var index = GetAssaultIndexInList(asid);
            if (index >= 0)
            {
                var child = _scroll.GetChild(index);
                _scroll.RemoveChild(child);
                child.Clean();
            }

            _scroll.Update();

            UpdateEmptyMessage();
        }

        /// <summary>
        /// The incoming list replaces the stored one wholesale. FillPanel then adds rows only for
        /// ids that are not already displayed.
        /// </summary>
        private void AssaultAddHandler(List<AssaultData> v)
        {
            if (v.Count > 0)
            {
                StartProgress();
            }
            _assaultList = v;
            FillPanel();
        }

        private void FillPanel()
        {
            if (_assaultList == null || _scroll == null)
            {
                return;
            }

            // Saves the scroll offset before adding rows and restores it after, so appending rows
            // does not jump the view. The saved slot is then erased.
            _scroll.SavePosition(string.Empty);
            // Layout updates are suspended while rows are added in a batch and resumed afterwards.
            LockUpdate(true);
            foreach (var assaultData in _assaultList)
            {
                if (IsAssaultInList(assaultData.Id))
                {
                    //не создаём атаку, если она есть в списке
                    continue;
                }

                var item = IoCSetup.Resolve<AssaultListItem>(new object[] { assaultData });
                item.Clicked += ItemClickedHandler;
                _scroll.AddChild(item);
                // Each row is followed by a spacer, which is why UpdateEmptyMessage and
                // GetAssaultIndexInList skip children that are not AssaultListItem.
                AddScrollSpacing();
            }

            LockUpdate(false);
            _scroll.RestorePosition(string.Empty);
            _scroll.ErasePosition(string.Empty);

            UpdateEmptyMessage();

            // The handler is removed and then added, so repeated FillPanel calls leave exactly one
            // PanelOpened subscription.
            if (Data != null && Data.Contain("showAssault"))
            {
                PanelManager.Instance.PanelOpened -= PanelOpenedHandler;
                PanelManager.Instance.PanelOpened += PanelOpenedHandler;
            }
        }

        /// <summary>
        /// Counts only AssaultListItem children, so spacers alone still count as empty. For
        /// example, zero rows shows the message and raises ProgressFinished.
        /// </summary>
        private void UpdateEmptyMessage()
        {
            var count = 0;
            for (int i = 0; i < _scroll.ChildCount; i++)
            {
                if (_scroll.GetChild(i) is AssaultListItem)
                {
                    count++;
                }
            }
            _message.Visible = count == 0;
            if (count == 0)
            {
                StopProgress();
            }
            else
            {
                StartProgress();
            }
        }

        private bool IsAssaultInList(string assaultId)
        {
            // Compares ids against rows already in the scroll, not against _assaultList.
            var childs = _scroll.GetChilds<AssaultListItem>();
            for (int i = 0; i < childs.Count; i++)
            {
                if (childs[i].AssaultId == assaultId)
                {
                    return true;
                }
            }
            return false;
        }

        private int GetAssaultIndexInList(string assaultId)
        {
            for (int i = 0; i < _scroll.ChildCount; i++)
            {
                var child = _scroll.GetChild(i) as AssaultListItem;
                if (child == null)
                {
                    continue;
                }
                if (child.AssaultId == assaultId)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Opening assault details requires a built MilitaryBlock in the current city; a null
        /// CurrentLevelBuilding counts as not built and shows an alert instead.
        /// </summary>
        private void ItemClickedHandler(AssaultData assaulData)
        {
            var building = DataHelper.GetBuildingByType(DictionaryInfo.BuildingType.MilitaryBlock, CoreBase.Game.User.CurrentCityId);
            if (building == null || building.CurrentLevelBuilding == null)
            {
                PanelManager.OpenAlertDialog(Language.Message.Attention, Language.Message.ForCreateOnslaughtOrJoinNeedWarBloc,
                                             PanelManager.Back, Language.Common.Close);
                return;
            }

            var panelData = new PanelData();
            panelData.Set("AssaultData", assaulData);
            PanelManager.Instance.OpenPanel(IoCSetup.ResolveType<AssaultDetailsPanel>(), panelData);

            // Clears the "showAssault" request after the first open, so later FillPanel calls do
            // not register PanelOpenedHandler again.
            if (Data != null && Data.Contain("showAssault"))
            {
                Data.Remove("showAssault");
            }
        }

        #endregion Custom methods
    }


}
