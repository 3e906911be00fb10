/*
 * Shows a stack of master-data selector rows, with optional fixed hard-coded rows above them, and
 * maps the rows to an export driver setup's master-data field list. Rows are created at runtime
 * inside paTop and placed by GetYPos in 28-pixel slots: hard-coded rows take the first slots and
 * master-data rows follow. Populate and Persist copy each row's field number and enabled flag by
 * index, plus an optional Active checkbox. Dirty state comes from the checkbox and every
 * master-data row, and is refreshed whenever a row raises DirtyUpdate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using ComboBoxUtil = Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    public partial class SPExportOfDataMasterData
        : ChildSetupPanel,
          ISetupPanelUserControl,
          ISPExchangeViewPopulate<ExchangeDriverSetup>
    {
        #region member variables

        /// <summary>
        /// Both lists are created in Init, so they are never null after construction; hard-coded
        /// rows always occupy the slots before the master-data rows.
        /// </summary>
        private List<IMasterDataControl> m_HardCodedFieldControls;
        private List<IMasterDataControl> m_MasterDataControls;
        /// <summary>
        /// Row descriptions by index; empty until SetFieldNames is called.
        /// </summary>
        private List<string> m_FieldNames;
        /// <summary>
        /// Passed to every row's drop-down; changing it through the property re-applies it to all
        /// rows.
        /// </summary>
        private int m_DropDownWidth;
        
        #endregion
        #region public props
        public string HeadLine
        {
            get => gbMasterdata.Text;
            set => gbMasterdata.Text = value;
        }


        [EditorAttribute(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string SubHeadline
        {
            get => laSubHeadline.Text;
            set
            {
                // The sub-headline is hidden when the text is null or empty.
                laSubHeadline.Visible = !(string.IsNullOrEmpty(value));
                laSubHeadline.Text = value;
            }
        }


        [EditorAttribute(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Description
        {
            get => laDescription.Text;
            set => laDescription.Text = value;
        }

        public int HardCodedFieldsCount
        {
            get => m_HardCodedFieldControls.Count;
            set
            {
                // Whatever the new value, the hard-coded rows are rebuilt with placeholder labels;
                // for example 2 gives "Hard coded field 0"/"FieldNo 0" and "Hard coded field
                // 1"/"FieldNo 1".
                if (value < m_HardCodedFieldControls.Count)
                {
                    ClearHardCodedFields();
                }
                        
                SetHardcodedFields(GetDefaultHardCodedFields(value));
            }
        }

        public int DropDownWidth
        {
            get => m_DropDownWidth;
            set
            {
                m_DropDownWidth = value;
                // Rebuilds the hard-coded rows with default labels, which replaces labels set
                // through SetHardcodedFields, and UpdateAllMasterDataControls then pushes the
                // width to the master-data rows.
                SetHardcodedFields(GetDefaultHardCodedFields(m_HardCodedFieldControls.Count));
            }
        }

        public int MasterDataCount
        {
            get => m_MasterDataControls.Count;
            set
            {
                // Shrinking removes every row and re-adds rows from index 0; growing only appends.
                // Going from 3 to 2 clears all rows and then adds rows 0 and 1, each without the
                // enabled checkbox.
                if (value < m_MasterDataControls.Count)
                {
                    Clear();
                }

                for (int i = m_MasterDataControls.Count; i < value; i++)
                {
                    Add(GetMasterDataDescription(i), false);
                }
            }
        }

        public bool ShowActive
        {
            get => chk_Active.Visible;
            set => chk_Active.Visible = value;
        }

       

        /// <summary>
        /// Counts only rows whose field number is not NONE.
        /// </summary>
        public int UsedFieldsCount => GetUsedFieldCount();

        #endregion


        #region constructing and destruction

        public SPExportOfDataMasterData()
        {
            // Set before Init runs, because Init's property setters create the first rows using
            // DropDownWidth.
            m_DropDownWidth = MasterDataControlDefinitions.DefaultMasterDataWidth;
            InitializeComponent();
            IsDirty = false;
            Init();
        }


        #endregion


        #region Public
        public void Populate(ExchangeDriverSetup driverSetup)
        {
            IsPopulating = true;
            try
            {
                bool masterDataActive = false;
                if (driverSetup is IExportDriverSetupMasterData driverSetExportMasterData)
                {
                    for (int i = 0; i < m_MasterDataControls.Count; i++)
                    {
                        var control = m_MasterDataControls[i];
                        // A setup with fewer fields than rows, or a null entry, leaves the
                        // matching rows as they are.
                        if (driverSetExportMasterData.MasterDataFields.Count > i)
                        {
                            var field = driverSetExportMasterData.MasterDataFields[i];
                            if (field != null)
                            {
                                control.Populate(field.MasterDataFieldNo, field.Enabled);
                            }
                        }
                    }

                    if (driverSetExportMasterData is IExportDriverSetupMasterDataActive masterDataActivate)
                    {
                        masterDataActive = masterDataActivate.MasterDataActive;
                    }
                }
                // The checkbox is populated as unchecked when the setup has no Active flag.
                chk_Active.Populate(masterDataActive);
            }
            finally
            {
                IsPopulating = false;
            }            
            // Placed after the finally block, so it only runs when populating did not throw.
            DirtyCheck();
        }

        public UniLockDBResult Persist(ExchangeDriverSetup driverSetup)
        {
            if (driverSetup is IExportDriverSetupMasterData driverSetExportMasterData)
            {
                for (int i = 0; i < m_MasterDataControls.Count; i++)
                {
                    var control = m_MasterDataControls[i];
                    if (control != null)
                    {
                        var field = new MasterDataField(control.FieldNumber, control.Enabled);
                        // The row's index becomes the field's position in the setup; the setup's
                        // AddOrUpdateMasterDataField decides between adding and replacing.
                        driverSetExportMasterData.AddOrUpdateMasterDataField(i, field);
                    }
                }

                if (driverSetExportMasterData is IExportDriverSetupMasterDataActive masterDataActive)
                {
                    masterDataActive.MasterDataActive = chk_Active.Checked;
                }
            }

            return UniLockDBResult.OK;
        }
        public void Add(string description, bool showEnabled)
        {            
            int masterDataNo = m_MasterDataControls.Count;
            // The new row's slot counts the hard-coded rows ahead of it: with 2 hard-coded rows, 1
            // existing master-data row and ShowActive on, GetYPos(3, true) = 84 + 7 = 91.
            Point pos = new Point( 0, GetYPos( m_HardCodedFieldControls.Count + masterDataNo, ShowActive ));
            Size size = GetControlSize();
            var dataControl = new MasterDataControl(paTop, pos, size, description, showEnabled, DropDownWidth);
            dataControl.BringToFront();
            m_MasterDataControls.Add( dataControl );
            // A row's own edits reach OnChildDirtyUpdate through this subscription.
            dataControl.DirtyUpdate += OnChildDirtyUpdate;
            
            
        }

        public void Init(int masterDataNo, Func< IEnumerable< ComboBoxUtil.ComboBoxItemMasterData>>  masterDataItems)
        {
            // Indices past the last row are ignored, and the item factory is only called for a
            // valid index.
            if ( masterDataNo < m_MasterDataControls.Count )
            {
                m_MasterDataControls[masterDataNo]?.Init( masterDataItems() );
            }
        }

        

        #endregion

        #region Protected


        public void ControlsEnabling(bool enabled)
        {
            foreach ( var masterDataControl in m_MasterDataControls )
            {
                masterDataControl?.ControlsEnabling(enabled);
            }
        }
        
        public void Clear()
        {
            foreach ( var dataControl in m_MasterDataControls )
            {
                // Each row is detached from its parent before being cleared, and the list is
                // emptied, so MasterDataCount reads 0 afterwards.
                dataControl.Parent = null;
                dataControl.Clear();
            }

            m_MasterDataControls.Clear();
            this.Invalidate();
        }

        public void ClearHardCodedFields()
        {
            foreach ( var hardCodedFieldControl in m_HardCodedFieldControls )
            {
                hardCodedFieldControl.Parent = null;
                hardCodedFieldControl.Clear();
            }

            m_HardCodedFieldControls.Clear();
            this.Invalidate();
        }

        public void SetFieldNames(List<string> fieldNames)
        {
            m_FieldNames = fieldNames;
            //update control names
            int count = 0;

            // Measures each name in the panel font; the appended 0 keeps Max from throwing on an
            // empty list, and every named row gets the same width so the drop-downs line up.
            int maxwidth = fieldNames.Select(n =>
                TextRenderer.MeasureText(n, Font,
                    new Size(0, 0), TextFormatFlags.NoPadding).Width
            ).Concat(new int[] { 0 }).Max();

            foreach ( var masterDataControl in m_MasterDataControls )
            {
                // Rows past the end of the name list keep their current description; the stored
                // names are also used for rows added later.
                if (count < fieldNames.Count)
                {
                    masterDataControl.Description = fieldNames[count];
                    masterDataControl.DescriptionWidth = maxwidth;
                }
                count++;
            }
        }

        public void SetHardcodedFields( List<KeyValuePair<string, string>> hardCodedFields)
        {
            ClearHardCodedFields();
            for ( int i = 0; i < hardCodedFields.Count; i++ )
            {
                var keyValue = hardCodedFields[i];

                // Hard-coded rows fill slots 0 to n-1, each as wide as the group box minus 4 and
                // one slot high.
                var hardCodedControl = new HardCodedControl( paTop, 
                                                            new Point(0, GetYPos(i, ShowActive)), 
                                                            new Size( gbMasterdata.Size.Width -4, SPExportOfDataMasterData.PANEL_JUMP), 
                                                            keyValue.Key, 
                                                            keyValue.Value, 
                                                            DropDownWidth );
                hardCodedControl.BringToFront();
                m_HardCodedFieldControls.Add( hardCodedControl );
            }
            
            // Moves the master-data rows below the new hard-coded rows and re-applies the
            // drop-down width.
            UpdateAllMasterDataControls();
        }

        private const int SHOW_ACTIVE_SIZE = 7;
        private const int PANEL_OFFSET = 0;
        private const int PANEL_JUMP = 28;
        private const int BUTTOM_OFFSET = 10;
        private const int CONTROLS_TO_DESCRIPTION_OFFSET = 10;
        

        protected void OnChildDirtyUpdate( object sender, DirtyEventArgs e)
        {
            // Recomputes from the panel's own controls, then ORs in the row's reported flag.
            // During populating DirtyCheck returns early, but e.Dirty is still added.
            DirtyCheck();
            IsDirty |= e.Dirty;
            base.DirtyCheck();
        }

        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                // Starts from the checkbox state rather than false; hard-coded rows are not
                // counted.
                IsDirty = chk_Active.IsDirty();
                foreach (var masterDataControl in m_MasterDataControls)
                {                    
                    IsDirty |= masterDataControl.IsDirty;
                }
                base.DirtyCheck();
            }                
        }
        #endregion

        #region Private

        private int GetUsedFieldCount()
        {
            int count = 0;
            foreach (var control in m_MasterDataControls)
            {
                if (control != null && control.FieldNumber != MasterDataFieldNumber.NONE)
                {
                    count++;
                }
            }

            return count;
        }

        private Size GetControlSize()
        {
            return new Size(gbMasterdata.Size.Width - 4, SPExportOfDataMasterData.PANEL_JUMP);
        }

        private void UpdateAllMasterDataControls()
        {
            int count = 0;
            foreach (var masterDataControl in m_MasterDataControls)
            {
                masterDataControl.Location = new Point( 0, GetYPos(m_HardCodedFieldControls.Count + count, ShowActive));
                masterDataControl.DropDownWidth = m_DropDownWidth;
                count++;
            }
        }

        private List<KeyValuePair<string, string>> GetDefaultHardCodedFields(int count)
        {
            List<KeyValuePair<string, string>> hardcodedFields = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < count; i++)
            {
                hardcodedFields.Add( new KeyValuePair<string,string>("Hard coded field " + i.ToString(), "FieldNo " + i.ToString()));
            }

            return hardcodedFields;
        }

        private string GetMasterDataDescription(int controlNo)
        {
            if (controlNo < m_FieldNames.Count) 
            {
                return m_FieldNames[controlNo];
            }
            // The index and the hard-coded count are joined without a separator: row 1 with no
            // hard-coded rows gives "FieldNo 10".
            return "FieldNo " + controlNo.ToString() + m_HardCodedFieldControls.Count.ToString();
        }

        private void Init()
        {
            // The lists must exist before the property setters below run, because the setters read
            // them; MasterDataCount = 1 creates one row named through the fallback, "FieldNo 00".
            m_MasterDataControls = new List<IMasterDataControl>();
            m_HardCodedFieldControls = new List<IMasterDataControl>();
            m_FieldNames = new List<string>();
            ShowActive = false ;
            HardCodedFieldsCount = 0;
            MasterDataCount = 1;
        }

        private int GetYPos(int masterDataNo, bool showActive) // y0 , y0 + 28
        {
            // Slot times 28, plus 7 when the Active checkbox is shown: slot 2 with ShowActive
            // gives 56 + 7 = 63.
            int retVal = SPExportOfDataMasterData.PANEL_JUMP * masterDataNo;
            if (showActive)
            {
                retVal += SHOW_ACTIVE_SIZE;
            }
            return retVal;
        }
        #endregion
    }
}
