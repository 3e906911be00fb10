/*
 * View for a two-list selector in which each selected entry carries a pair of values. Populate
 * clears the lists, hands the caller's dictionary to the model and keeps it as the baseline, and
 * Persist reads the selected ObjectInfoDualVal entries back into a new dictionary. Grid events on
 * the selected list run DirtyCheck, which compares the current selection with that baseline, and
 * then NotifyUpdated. Setup can run more than once, because it detaches its handlers from the old
 * setup before attaching them to the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Editable
{
    public class ObjectSelectorViewDualVal<TId, TValue, TValue2> : Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base.ObjectSelectorViewBase<string, TId, Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers.IObjectContainer<string, TId>, IObjectSelectorModelDualVal<TId, TValue, TValue2>, IObjectSelectorControllerDualVal<TId, TValue, TValue2>>, IObjectSelectorViewDualVal<TId, TValue, TValue2>
    {
        #region Private Members
        /// <summary>
        /// Baseline for dirty checking: the dictionary last passed to Populate, held by reference.
        /// While it is null, DirtyCheck does nothing.
        /// </summary>
        private Dictionary<TId, Tuple<TValue, TValue2>> m_PopulatedIds = null;
        #endregion

        #region Construction
        public ObjectSelectorViewDualVal() : this(new ObjectSelectorModelDualVal<TId, TValue, TValue2>())
        {
        }

        public ObjectSelectorViewDualVal(IObjectSelectorModelDualVal<TId, TValue, TValue2> model) : base(model, new ObjectSelectorControllerDualVal<TId, TValue, TValue2>(model))
        {
        }
        #endregion

        #region IObjectSelectorViewDualVal<TId, TValue, TValue2> Members
        #region Properties
        public Type ValueType => typeof(TValue);
        public Type ValueType2 => typeof(TValue2);
        /// <summary>
        /// Assigning runs a full Populate, not just a store of the dictionary.
        /// </summary>
        public Dictionary<TId, Tuple<TValue, TValue2>> PopulatedIds
        {
            get
            {
                return m_PopulatedIds;
            }
            set
            {
                Populate(value);
            }
        }
        #endregion

        public override void Setup(IObjectSelectorSetup setup)
        {
            #region Unsetup
            // Handlers are removed from the previous setup's templates first, so repeated Setup
            // calls do not attach them twice.
            if (m_Setup != null)
            {
                if (m_Setup.SetupAvailable?.DataRowTemplate != null)
                {
                    m_Setup.SetupAvailable.DataRowTemplate.CellDoubleClick -= UiOnCellDoubleClicked;
                }
                if (m_Setup.SetupSelected?.DataRowTemplate != null)
                {
                    m_Setup.SetupSelected.DataRowTemplate.CellDoubleClick -= UiOnCellDoubleClicked;
                    m_Setup.SetupSelected.DataRowTemplate.CellValueChanged -= DataRowTemplate_CellValueChanged;
                    m_Setup.SetupSelected.DataRowTemplate.EditEnded -= DataRowTemplate_EditEnded;
                }
            }
            #endregion

            #region Setup
            // The handlers below go to the templates that m_Setup holds after SetupBase has run.
            SetupBase(setup);

            if (m_Setup != null)
            {
                if (m_Setup.SetupAvailable?.DataRowTemplate != null)
                {
                    m_Setup.SetupAvailable.DataRowTemplate.CellDoubleClick += UiOnCellDoubleClicked;
                }
                if (m_Setup.SetupSelected?.DataRowTemplate != null)
                {
                    m_Setup.SetupSelected.DataRowTemplate.CellDoubleClick += UiOnCellDoubleClicked;
                    m_Setup.SetupSelected.DataRowTemplate.CellValueChanged += DataRowTemplate_CellValueChanged;
                    m_Setup.SetupSelected.DataRowTemplate.EditEnded += DataRowTemplate_EditEnded;
                }
            }
            #endregion
        }

        public void Populate(Dictionary<TId, Tuple<TValue, TValue2>> ids)
        {
            try
            {
                // IsPopulating stays true until the finally block, so DirtyCheck calls raised
                // while loading do nothing.
                this.IsPopulating = true;

                Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);
                Reset();

                m_PopulatedIds = ids;
                m_Model.Populate(m_PopulatedIds);
                m_Model.IsUpdated();
                SetButtonsEnabling();
            }
            finally
            {
                // Runs even if loading throws, so the grids are rebound and the flag cleared;
                // DirtyCheck comes last, after IsPopulating is false, so IsDirty is set against
                // the new baseline.
                Bind();
                this.IsPopulating = false;
                DirtyCheck();
            }
        }

        public bool Persist(out Dictionary<TId, Tuple<TValue, TValue2>> ids)
        {
            ids = new Dictionary<TId, Tuple<TValue, TValue2>>();

            if (SelectedGrid.CurrentCell != null)
            {
                // A cell still in edit mode is taken out of it before the values are read.
                if (SelectedGrid.CurrentCell.IsBeingEdited)
                {
                    SelectedGrid.CurrentCell.LeaveEdit(true);
                }
            }

            foreach (var objInfo in m_Model.ObjectsSelected)
            {
                // Selected entries of any other type are left out of the result.
                if (objInfo is Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoDualVal<TId, TValue, TValue2> objInfoVal)
                {
                    // Dictionary.Add throws on a duplicate Id, and nothing here catches it.
                    ids.Add(objInfoVal.Id, new Tuple<TValue, TValue2>(objInfoVal.Value, objInfoVal.Value2));
                }
            }
            return true;
        }
        #endregion

        #region Protected Methods
        protected override void DirtyCheck()
        {
            if (m_PopulatedIds == null)
            {
                return;
            }

            if (!IsPopulating)
            {
                // A different count already makes the view dirty; otherwise each selected entry
                // must match a baseline entry with the same key and both values. Example: baseline
                // {1:(a,b)} and selected 1 with (a,c) have equal counts, but no entry matches, so
                // IsDirty becomes true.
                bool isDirty = m_PopulatedIds.Count != m_Model.ObjectsSelected.Count;

                foreach (var objInfo in m_Model.ObjectsSelected)
                {
                    if (objInfo is Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoDualVal<TId, TValue, TValue2> objInfoVal)
                    {
                        // The values are compared with the default equality comparers, so a null
                        // Item1 or Item2 in the populated dictionary compares without throwing.
                        isDirty = isDirty || (m_PopulatedIds.Any(kvp => ((kvp.Key.Equals(objInfo.Id)) && (EqualityComparer<TValue>.Default.Equals(kvp.Value.Item1, objInfoVal.Value)) && (EqualityComparer<TValue2>.Default.Equals(kvp.Value.Item2, objInfoVal.Value2)))) == false);
                    }
                }
                this.IsDirty = isDirty;
            }
        }
        #endregion

        #region Event handling
        /// <summary>
        /// Both grid events re-run the dirty check and then notify listeners, so an edited value
        /// counts as soon as the grid reports it.
        /// </summary>
        private void DataRowTemplate_CellValueChanged(object sender, EventArgs e)
        {
            DirtyCheck();
            NotifyUpdated();
        }

        private void DataRowTemplate_EditEnded(object sender, EventArgs e)
        {
            DirtyCheck();
            NotifyUpdated();
        }
        #endregion
    }
}
