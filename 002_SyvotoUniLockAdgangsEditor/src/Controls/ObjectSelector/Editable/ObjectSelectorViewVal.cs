/*
 * View for a two-list selector in which each selected entry carries one editable value of type
 * TValue. The public constructors give the model a creator that wraps each object in an
 * ObjectInfoVal starting at a default value, and the controller shares that model. A click on a
 * selected cell opens its editor; each editor value change is pushed through the controller onto
 * the current object, then followed by a dirty check and an update notification. Populate sets the
 * baseline dictionary, and Persist reads the values back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xceed.Grid;
using Xceed.Grid.Editors;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Editable
{
    public class ObjectSelectorViewVal<TId, TValue> : Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base.ObjectSelectorViewBase<string, TId, Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers.IObjectContainer<string, TId>, IObjectSelectorModelVal<string, TId, TValue>, IObjectSelectorControllerVal<TId, TValue>>, IObjectSelectorViewVal<TId, TValue>
    {
        #region Private Members
        /// <summary>
        /// Baseline for DirtyCheck, held by reference from the last Populate; while it is null,
        /// dirty checking is off.
        /// </summary>
        private Dictionary<TId, TValue> m_PopulatedIds = null;

        /// <summary>
        /// Cell whose editor a click opened; Persist ends its edit, and it is set back to null when
        /// the editor reports it closed.
        /// </summary>
        private DataCell m_EditingDataCell = null;
        #endregion

        #region Construction
        public ObjectSelectorViewVal() : this(default(TValue))
        {
        }

        /// <summary>
        /// Each entry the creator builds starts with defaultValue, and name is passed for both of
        /// its string arguments.
        /// </summary>
        public ObjectSelectorViewVal(TValue defaultValue) : this(new ObjectSelectorModelVal<string, TId, TValue>(new Containers.ObjectInfoCreator<string, TId>((id, image, name, sortId) => new Containers.ObjectInfoVal<string, TId, TValue>(id, image, name, name, defaultValue))))
        {
        }

        /// <summary>
        /// Private, so callers only get a model built with one of the creators above.
        /// </summary>
        private ObjectSelectorViewVal(IObjectSelectorModelVal<string, TId, TValue> model) : base(model, new ObjectSelectorControllerVal<string, TId, TValue>(model))
        {
        }
        #endregion

        #region IObjectSelectorViewVal<TId, TValue> Members
        #region Properties
        public Type ValueType => typeof(TValue);

        public Dictionary<TId, TValue> PopulatedIds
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
            // Handlers are detached from the previous setup's templates before SetupBase, so
            // calling Setup again does not attach them twice.
            if (m_Setup != null)
            {
                if (m_Setup.SetupAvailable?.DataRowTemplate != null)
                {
                    m_Setup.SetupAvailable.DataRowTemplate.CellDoubleClick -= UiOnCellDoubleClicked;
                }
                if (m_Setup.SetupSelected?.DataRowTemplate != null)
                {
                    m_Setup.SetupSelected.DataRowTemplate.CellClick -= UiOnSelectedCellClick;
                    m_Setup.SetupSelected.DataRowTemplate.CellDoubleClick -= UiOnCellDoubleClicked;
                    m_Setup.SetupSelected.DataRowTemplate.CellEditorValueChanged -= UiOnSelectedCellValueChanged;
                }
            }
            #endregion

            #region Setup
            SetupBase(setup);

            if (m_Setup != null)
            {
                if (m_Setup.SetupAvailable?.DataRowTemplate != null)
                {
                    m_Setup.SetupAvailable.DataRowTemplate.CellDoubleClick += UiOnCellDoubleClicked;
                }
                if (m_Setup.SetupSelected?.DataRowTemplate != null)
                {
                    m_Setup.SetupSelected.DataRowTemplate.CellClick += UiOnSelectedCellClick;
                    m_Setup.SetupSelected.DataRowTemplate.CellDoubleClick += UiOnCellDoubleClicked;
                    m_Setup.SetupSelected.DataRowTemplate.CellEditorValueChanged += UiOnSelectedCellValueChanged;
                }
            }
            #endregion
        }

        public void Populate(Dictionary<TId, TValue> idsSelected)
        {
            try
            {
                // While IsPopulating is true, DirtyCheck does nothing; the finally block clears it
                // and then runs the check against the new baseline.
                this.IsPopulating = true;

                Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);
                Reset();

                m_PopulatedIds = idsSelected;
                m_Model.Populate(m_PopulatedIds);
                m_Model.IsUpdated();
                SetButtonsEnabling();
            }
            finally
            {
                Bind();
                this.IsPopulating = false;
                DirtyCheck();
            }
        }

        /// <summary>
        /// Returns true with every selected ObjectInfoVal entry, or false with whatever was added
        /// before an exception; for example, a duplicate Id makes Dictionary.Add throw.
        /// </summary>
        public bool Persist(out Dictionary<TId, TValue> idsSelected)
        {
            idsSelected = new Dictionary<TId, TValue>();
            try
            {
                // Ends the edit of the clicked cell, if there is one, before the values are read.
                m_EditingDataCell?.LeaveEdit(true);
                foreach (var objInfo in (m_Model.ObjectsSelected))
                {
                    if (objInfo is Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, TId, TValue> objInfoVal)
                        idsSelected.Add(objInfoVal.Id, objInfoVal.Value);

                }
                return true;
            }
            catch
            {
            }
            return false;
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
                bool isDirty = m_PopulatedIds.Count != m_Model.ObjectsSelected.Count;

                // Cast throws if a selected entry is not an ObjectInfoVal of these types; the null
                // check only skips null entries.
                foreach (var objInfo in m_Model.ObjectsSelected.Cast<Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers.ObjectInfoVal<string, TId, TValue>>())
                {
                    if (objInfo != null)
                    {
                        // Contains on a dictionary viewed as key/value pairs matches the key and
                        // compares the value with the default comparer. Example: baseline {7:true}
                        // and selected 7 with false find no match, so IsDirty becomes true.
                        isDirty = isDirty || (m_PopulatedIds.Contains(new KeyValuePair<TId, TValue>(objInfo.Id, objInfo.Value)) == false);
                    }
                }
                this.IsDirty = isDirty;
            }
        }
        #endregion

        #region Event handling
        private void UiOnSelectedCellClick(DataCell xgCell)
        {
            try
            {
                // Only editable cells that are not already being edited and have an editor manager
                // are opened; exceptions from entering edit are swallowed.
                if ((xgCell.ReadOnly == false) && (xgCell.IsBeingEdited == false) && (xgCell.CellEditorManager != null))
                {
                    m_EditingDataCell = xgCell;
                    xgCell.EnterEdit();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Update the current object info
        /// </summary>
        /// <param name="value"></param>
        private void UiOnSelectedCellValueChanged(CellEditorManager xgCellEditorManager, Type type, object value, bool closedEditor)
        {
            TValue val = default(TValue);

            try
            {
                // If this cast throws, the finally block still runs with default(TValue), so the
                // current object gets the default value before the exception goes on.
                val = (TValue)value;
            }
            finally
            {
                m_Controller.UpdateCurrentObject(val);
                DirtyCheck();
                NotifyUpdated();

                // Once the editor reports it has closed, there is no open edit left for Persist to
                // end.
                if (closedEditor)
                {
                    m_EditingDataCell = null;
                }
            }
        }
        #endregion
    }
}
