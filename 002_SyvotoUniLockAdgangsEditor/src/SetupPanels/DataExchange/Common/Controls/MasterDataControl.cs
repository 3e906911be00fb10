using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    /// <summary>
    /// One master data row of an export setup: its description, the master data field chosen for
    /// it and, when shown, whether it is exported.
    /// </summary>
    internal class MasterDataControl : UserControl, IMasterDataControl
    {
        private readonly bool m_ShowEnabled;
        private readonly CheckBox cbEnabled;
        private readonly Label laDescription;
        private readonly ComboBox cbField;

        public event EventHandler<DirtyEventArgs> DirtyUpdate;

        public MasterDataControl(Control parent, Point location, Size size, string description, bool showEnabled, int dropDownWidth)
        {
            m_ShowEnabled = showEnabled;
            cbEnabled = new CheckBox { AutoSize = true, Location = new Point(0, 4), Visible = showEnabled };
            laDescription = new Label { AutoSize = false, Location = new Point(showEnabled ? 20 : 0, 6), Width = MasterDataControlDefinitions.DefaultMasterDataLeft - 4, Text = description };
            cbField = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(laDescription.Right + 4, 2), Width = MasterDataControlDefinitions.DefaultMasterDataWidth };
            Controls.Add(cbEnabled);
            Controls.Add(laDescription);
            Controls.Add(cbField);
            cbEnabled.CheckedChanged += UiOnChanged;
            cbField.SelectedIndexChanged += UiOnChanged;

            Size = size;
            Location = location;
            DropDownWidth = dropDownWidth;
            Parent = parent;
        }

        public MasterDataFieldNumber FieldNumber
        {
            get
            {
                var item = cbField.SelectedItem as ComboBoxItemMasterData;
                return item != null ? item.Data : MasterDataFieldNumber.NONE;
            }
        }

        /// <summary>
        /// A row without the export switch is always exported.
        /// </summary>
        public new bool Enabled => !m_ShowEnabled || cbEnabled.Checked;

        public string Description
        {
            get { return laDescription.Text; }
            set { laDescription.Text = value; }
        }

        public int DescriptionWidth
        {
            get { return laDescription.Width; }
            set
            {
                laDescription.Width = value;
                cbField.Left = laDescription.Right + 4;
            }
        }

        public int DropDownWidth
        {
            get { return cbField.DropDownWidth; }
            set { cbField.DropDownWidth = Math.Max(value, cbField.Width); }
        }

        public bool IsDirty => cbField.IsDirty() || (m_ShowEnabled && cbEnabled.IsDirty());

        public void Init(IEnumerable<ComboBoxItemMasterData> masterDataItems)
        {
            var fieldNumber = FieldNumber;
            cbField.Init(masterDataItems);
            cbField.Populate<ComboBoxItemMasterData>(i => i.Data == fieldNumber);
        }

        public void Populate(MasterDataFieldNumber fieldNumber, bool enable)
        {
            cbField.Populate<ComboBoxItemMasterData>(i => i.Data == fieldNumber);
            cbEnabled.Populate(enable);
        }

        public void Clear()
        {
            cbField.Populate(-1);
            cbEnabled.Populate(false);
        }

        public void ControlsEnabling(bool enabled)
        {
            cbEnabled.Enabled = cbField.Enabled = enabled;
        }

        private void UiOnChanged(object sender, EventArgs e)
        {
            DirtyUpdate?.Invoke(this, new DirtyEventArgs(IsDirty));
        }
    }

    /// <summary>
    /// A fixed row of an export setup: a field the export always writes, with its description and
    /// the value it writes. It offers no choice, so it is never dirty.
    /// </summary>
    internal class HardCodedControl : UserControl, IMasterDataControl
    {
        private readonly Label laDescription;
        private readonly TextBox tbValue;

        public event EventHandler<DirtyEventArgs> DirtyUpdate;

        public HardCodedControl(Control parent, Point location, Size size, string description, string value, int dropDownWidth)
        {
            laDescription = new Label { AutoSize = false, Location = new Point(0, 6), Width = MasterDataControlDefinitions.DefaultMasterDataLeft - 4, Text = description };
            tbValue = new TextBox { ReadOnly = true, Location = new Point(laDescription.Right + 4, 2), Width = MasterDataControlDefinitions.DefaultMasterDataWidth, Text = value };
            Controls.Add(laDescription);
            Controls.Add(tbValue);

            Size = size;
            Location = location;
            DropDownWidth = dropDownWidth;
            Parent = parent;
        }

        public MasterDataFieldNumber FieldNumber => MasterDataFieldNumber.NONE;

        public new bool Enabled => true;

        public string Description
        {
            get { return laDescription.Text; }
            set { laDescription.Text = value; }
        }

        public int DescriptionWidth
        {
            get { return laDescription.Width; }
            set
            {
                laDescription.Width = value;
                tbValue.Left = laDescription.Right + 4;
            }
        }

        public int DropDownWidth
        {
            get { return tbValue.Width; }
            set { tbValue.Width = Math.Max(value, MasterDataControlDefinitions.DefaultMasterDataWidth); }
        }

        public bool IsDirty => false;

        void IMasterDataControl.Init(IEnumerable<ComboBoxItemMasterData> masterDataItems)
        {
            throw new NotSupportedException("HardCodedControl::Init  a hard coded field has no master data to choose");
        }

        void IMasterDataControl.Populate(MasterDataFieldNumber fieldNumber, bool enable)
        {
            throw new NotSupportedException("HardCodedControl::Populate  a hard coded field has no master data to choose");
        }

        public void Clear()
        {
            tbValue.Text = string.Empty;
        }

        public void ControlsEnabling(bool enabled)
        {
            tbValue.Enabled = enabled;
        }
    }
}
