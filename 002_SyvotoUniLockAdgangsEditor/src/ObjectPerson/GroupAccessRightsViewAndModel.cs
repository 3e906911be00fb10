/*
 * Pairs a sortable selector model with its WinForms view so group access rights can be chosen,
 * each carrying a validity period type and exception periods. The view's Populate clears the
 * lists, keeps the given id-to-period mapping as a baseline, and has the model move matching
 * available objects into the selected list with consecutive sort ids. Later changes are compared
 * with that baseline to set the dirty state. A timer repaints the selected grid when the nearest
 * future period begin or end is reached. Cell clicks raise edit or jump notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.Common.CommonClassLib.ExceptionPeriods;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.ExceptionPeriods;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Image = System.Drawing.Image;

namespace Syvoto.UniLock.AdgangsEditor.ObjectPerson
{
    public class GroupAccessRightsModel : ObjectSelectorModelSortBase<uint, long, IObjectContainerSort<uint, long>>, IGroupAccessRightsModel
    {
        /// <summary>
        /// Each created GroupAccessRightInfo starts with an open period from MinValueDB to
        /// MaxValueDB. The sort-id calculator starts at 0 and steps by one in each direction.
        /// </summary>
        public GroupAccessRightsModel(PeriodStatusIcons statusIcons, Image editIcon) :
            base(new ObjectInfoCreator<uint, long>((id, image, name, sortId) => new GroupAccessRightInfo(statusIcons, sortId, id, image, name, DatetimeExtensions.MinValueDB, DatetimeExtensions.MaxValueDB, editIcon)), 
                new ObjectContainerSort<uint, long, GroupAccessRightInfo>(new SortIdCalculator<uint>(0, sortId => sortId - 1, sortId => sortId + 1)))
        {
        }

        public void Populate(IDictionary<long, (ValidityPeriodType ValidityPeriodType, ExceptionPeriodsContainer ExceptionPeriodsContainer)> selectedItems)
        {
            // Null input leaves both lists unchanged.
            if (selectedItems == null)
            {
                return;
            }

            uint sortId = 0;
            foreach (var pair in selectedItems)
            {
                // Ids that are not available or fail validation are skipped without advancing
                // sortId, so sort ids stay gap-free. For example, with keys 5, 9 and 7 where 9 is
                // unavailable, 5 gets sort id 0 and 7 gets 1.
                if (ObjectsAvailable.Find(out var availableObject, pair.Key) && ObjectValidator.Validate(availableObject).Ok)
                {
                    if (ObjectCreator.GetSelectedObject(availableObject, sortId) is GroupAccessRightInfo groupAccessRightInfo)
                    {
                        groupAccessRightInfo.SetExceptionContainer(pair.Value.ValidityPeriodType, pair.Value.ExceptionPeriodsContainer);
                        ObjectsSelected.Add(groupAccessRightInfo);
                        // Removing the id from the available list after adding it to the selected
                        // list keeps each id in only one list.
                        ObjectsAvailable.Remove(pair.Key);
                        sortId = ObjectsSelected.GetNextSortId(ObjectPositionChange.Increase, sortId);
                    }
                }
            }
        }
    }

    public class GroupAccessRightsView : ObjectSelectorViewSortGeneral<uint, long, IGroupAccessRightsModel>, IGroupAccessRightsView
    {
        private readonly Timer m_UpdateTimer;
        /// <summary>
        /// The mapping from the last Populate call. Its key order is the baseline for DirtyCheck.
        /// While it is null, the dirty check does nothing.
        /// </summary>
        private Dictionary<long, (ValidityPeriodType ValidityPeriodType, ExceptionPeriodsContainer ExceptionPeriodsContainer)> m_PopulatedIds;
        /// <summary>
        /// Set by Populate. It is one of the two conditions for showing the status and period
        /// columns.
        /// </summary>
        private bool m_StatusColumnsVisible;

        public GroupAccessRightsView(PeriodStatusIcons statusIcons, Image editIcon) : this(new GroupAccessRightsModel(statusIcons, editIcon))
        {
        }

        private GroupAccessRightsView(IGroupAccessRightsModel model)
            : base(model, new GroupAccessRightsController(model))
        {
            m_Model.Updated += UiOnUpdated;
            m_UpdateTimer = new Timer();
            m_UpdateTimer.Tick += UiOnUpdateTick;
        }

        public event EventHandler<ObjectIdEventArgs> EditObject;

        public override void Setup(IObjectSelectorSetup setup)
        {
            // Handlers are detached from the previous setup's row templates before SetupBase
            // replaces m_Setup, so running Setup again does not subscribe twice.
            if (m_Setup != null)
            {
                if (m_Setup.SetupAvailable?.DataRowTemplate != null)
                {
                    m_Setup.SetupAvailable.DataRowTemplate.CellDoubleClick -= UiOnCellDoubleClicked;
                }

                if (m_Setup.SetupSelected?.DataRowTemplate != null)
                {
                    m_Setup.SetupSelected.DataRowTemplate.CellClick -= UiOnCellClick;
                    m_Setup.SetupSelected.DataRowTemplate.CellDoubleClick -= UiOnCellDoubleClicked;
                }
            }

            SetupBase(setup);

            if (m_Setup != null)
            {
                if (m_Setup.SetupAvailable?.DataRowTemplate != null)
                {
                    m_Setup.SetupAvailable.DataRowTemplate.CellDoubleClick += UiOnCellDoubleClicked;
                }

                if (m_Setup.SetupSelected?.DataRowTemplate != null)
                {
                    // In the selected grid a single click on any cell requests an edit, and a
                    // double click is routed by column in UiOnCellDoubleClicked.
                    m_Setup.SetupSelected.DataRowTemplate.CellClick += UiOnCellClick;
                    m_Setup.SetupSelected.DataRowTemplate.CellDoubleClick += UiOnCellDoubleClicked;
                }
            }
        }

        public void Populate(Dictionary<long, (ValidityPeriodType ValidityPeriodType, ExceptionPeriodsContainer ExceptionPeriodsContainer)> idsSelected, bool statusColumnsVisible)
        {
            try
            {
                // While IsPopulating is true, DirtyCheck does nothing. The finally block rebinds
                // and runs the check once against the new baseline, even if a step throws.
                IsPopulating = true;
                Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);
                Reset();
                m_PopulatedIds = idsSelected;
                m_StatusColumnsVisible = statusColumnsVisible;
                m_Model.Populate(m_PopulatedIds);
                m_Model.IsUpdated();
                SetButtonsEnabling();
            }
            finally
            {
                ResetBindings(ObjectSelectionListType.ObjectsSelected, true);
                IsPopulating = false;
                DirtyCheck();
            }
        }

        public void UpdateCurrentObject(ValidityPeriodType validityPeriodType, ExceptionPeriodsContainer exceptionPeriodsContainer)
        {
            // Only the current object of the selected list is changed. If there is none, nothing
            // happens.
            var currentObject = m_Model.ObjectsSelected.GetCurrentObject<GroupAccessRightInfo>();
            if (currentObject != null)
            {
                currentObject.SetExceptionContainer(validityPeriodType, exceptionPeriodsContainer);
                ResetBindings(ObjectSelectionListType.ObjectsSelected, true);

                SetColumnsVisibility();
                // Redraws the selected grid with the existing highlighted ids and first visible
                // id, focused on the edited object.
                UpdateView(SelectedGrid, m_Model.ObjectsSelected.HighlightedIds, m_Model.ObjectsSelected.FirstVisibleId, currentObject.Id);
            }
        }

        protected override void DirtyCheck()
        {
            if (m_PopulatedIds == null)
            {
                return;
            }

            if (!IsPopulating)
            {
                // The state is dirty when the counts differ, when a selected id is not in the
                // baseline, or when an id's SortId differs from its position among the baseline
                // keys. For example, with baseline keys [4, 8], moving 8 to SortId 0 makes
                // IndexOf(8) = 1 ≠ 0, so the state is dirty.
                var isDirty = m_PopulatedIds.Count != m_Model.ObjectsSelected.Count;
                foreach (GroupAccessRightInfo info in m_Model.ObjectsSelected)
                {
                    if (info != null)
                    {
                        if (m_PopulatedIds.ContainsKey(info.Id))
                        {
                            isDirty = isDirty || (m_PopulatedIds.Keys.ToList().IndexOf(info.Id) != info.SortId.Value);
                        }
                        else
                        {
                            isDirty = true;
                        }
                    }
                }

                IsDirty = isDirty;
            }
        }

        protected override void UiOnCellDoubleClicked(Xceed.Grid.DataCell xcCell)
        {
            long id = xcCell.ParentRow.GetValueFromRow<long>(GetIdFieldName());

            // Double-clicking the status or period columns requests an edit. Any other column
            // jumps to the object.
            if (xcCell.FieldName == "StatusIcon" ||
                xcCell.FieldName == "PeriodBegin" ||
                xcCell.FieldName == "PeriodEnd")
            {
                NotifyEditObject(m_Setup.ObjectType, id);
            }
            else
            {
                NotifyJumpToObject(m_Setup.ObjectType, id);
            }
        }

        private void UiOnCellClick(Xceed.Grid.DataCell xcCell)
        {
            var id = xcCell.ParentRow.GetValueFromRow<long>(GetIdFieldName());
            NotifyEditObject(m_Setup.ObjectType, id);
        }

        private void UiOnUpdated(object sender, EventArgs e)
        {
            // Any model update rechecks column visibility and reschedules the repaint timer.
            SetColumnsVisibility();
            ResetUpdateTimer();
        }

        private void UiOnUpdateTick(object sender, EventArgs e)
        {
            // Repaints at the scheduled boundary, then schedules the next one.
            SelectedGrid?.Invalidate();
            ResetUpdateTimer();
        }

        private void ResetUpdateTimer()
        {
            // The timer stays stopped when the selected list is empty.
            m_UpdateTimer.Stop();
            if (m_Model.ObjectsSelected.Any())
            {
                var now = DateTime.Now;
                var nextTime = DateTime.MaxValue;
                // Looks for the earliest PeriodBegin or PeriodEnd strictly after now across all
                // selected objects. If there is none, nextTime stays DateTime.MaxValue.
                foreach (GroupAccessRightInfo objectInfo in m_Model.ObjectsSelected)
                {
                    if (now < objectInfo.PeriodEnd && objectInfo.PeriodEnd < nextTime)
                    {
                        nextTime = objectInfo.PeriodEnd;
                    }

                    if (now < objectInfo.PeriodBegin && objectInfo.PeriodBegin < nextTime)
                    {
                        nextTime = objectInfo.PeriodBegin;
                    }
                }

                var timeDifference = nextTime.Subtract(now);
                // The cap of int.MaxValue - 500 keeps the +500 below from overflowing. The 500 ms
                // margin makes the tick come after the boundary. For example, a boundary 10 s away
                // gives 10000 + 500 = 10500 ms. With no future boundary, the interval becomes
                // int.MaxValue.
                var msInt32 = int.MaxValue - 500;
                if (msInt32 > timeDifference.TotalMilliseconds)
                {
                    msInt32 = (int) timeDifference.TotalMilliseconds;
                }

                m_UpdateTimer.Interval = (msInt32 + 500);
                m_UpdateTimer.Start();
            }
        }

        private void SetColumnsVisibility()
        {
            // Skipped before the grid has columns, because the named-column lookups below need
            // them.
            if (SelectedGrid?.Columns.Count > 0)
            {
                // A period counts only if it is narrower than the MinValueDB–MaxValueDB range
                // given to new objects. The three columns are shown only when Populate asked for
                // status columns and at least one such period exists.
                bool periodFound = false;
                foreach (GroupAccessRightInfo groupAccessRightInfo in m_Model.ObjectsSelected)
                {
                    if (DatetimeExtensions.MinValueDB < groupAccessRightInfo.PeriodBegin || groupAccessRightInfo.PeriodEnd < DatetimeExtensions.MaxValueDB)
                    {
                        periodFound = true;
                        break;
                    }
                }

                SelectedGrid.Columns["StatusIcon"].Visible = m_StatusColumnsVisible && periodFound;
                SelectedGrid.Columns["PeriodBegin"].Visible = m_StatusColumnsVisible && periodFound;
                SelectedGrid.Columns["PeriodEnd"].Visible = m_StatusColumnsVisible && periodFound;
            }
        }

        private void NotifyEditObject(UniLockObjectType objectType, long id)
        {
            // The event carries the object type from the current setup and the clicked row's id.
            EditObject?.Invoke(this, new ObjectIdEventArgs(objectType, id));
        }
    }
}
