using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    /// <summary>
    /// One row of the exported master data: its description, the master data field chosen for it
    /// and (when shown) whether it is exported. A change by the operator is reported through
    /// DirtyUpdate; Populate sets the stored choice the row is compared with.
    /// </summary>
    internal class MasterDataControl : UserControl, IMasterDataControl
    {
        private readonly Label m_Description;
        private readonly ComboBox m_Field;
        private readonly CheckBox m_Enabled;
        private MasterDataFieldNumber m_StoredFieldNumber = MasterDataFieldNumber.Unknown;
        private bool m_StoredEnabled;
        private bool m_Populating;

        public MasterDataControl(Control parent, Point location, Size size, string description, bool showEnabled, int dropDownWidth)
        {
            m_Enabled = new CheckBox { AutoSize = true, Location = new Point(0, 4), Visible = showEnabled };
            m_Description = new Label { AutoSize = false, Location = new Point(showEnabled ? 20 : 0, 6), Size = new Size(MasterDataControlDefinitions.DefaultMasterDataLeft - 4, 15), Text = description };
            m_Field = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(MasterDataControlDefinitions.DefaultMasterDataLeft, 2), Width = dropDownWidth };

            m_Enabled.CheckedChanged += OnChanged;
            m_Field.SelectedIndexChanged += OnChanged;
            Controls.AddRange(new Control[] { m_Enabled, m_Description, m_Field });

            Location = location;
            Size = size;
            Parent = parent;
        }

        public event EventHandler<DirtyEventArgs> DirtyUpdate;

        public MasterDataFieldNumber FieldNumber
        {
            get { return (m_Field.SelectedItem as ComboBoxItemMasterData)?.Data ?? MasterDataFieldNumber.Unknown; }
        }

        /// <summary>Whether the row is exported (its check box).</summary>
        public new bool Enabled
        {
            get { return m_Enabled.Checked; }
        }

        public string Description
        {
            get { return m_Description.Text; }
            set { m_Description.Text = value; }
        }

        /// <summary>The description's width; the field chooser follows right after it.</summary>
        public int DescriptionWidth
        {
            get { return m_Description.Width; }
            set
            {
                m_Description.Width = value;
                m_Field.Left = Math.Max(MasterDataControlDefinitions.DefaultMasterDataLeft, m_Description.Right + 4);
            }
        }

        public int DropDownWidth
        {
            get { return m_Field.Width; }
            set { m_Field.Width = value; }
        }

        public bool IsDirty
        {
            get { return FieldNumber != m_StoredFieldNumber || Enabled != m_StoredEnabled; }
        }

        public void Init(IEnumerable<ComboBoxItemMasterData> masterDataItems)
        {
            m_Populating = true;
            try
            {
                var selected = FieldNumber;
                m_Field.Items.Clear();
                m_Field.Items.AddRange(masterDataItems.Cast<object>().ToArray());
                SelectField(selected);
            }
            finally
            {
                m_Populating = false;
            }
        }

        public void Populate(MasterDataFieldNumber fieldNumber, bool enable)
        {
            m_Populating = true;
            try
            {
                SelectField(fieldNumber);
                m_Enabled.Checked = enable;
                m_StoredFieldNumber = FieldNumber;
                m_StoredEnabled = enable;
            }
            finally
            {
                m_Populating = false;
            }
        }

        public void Clear()
        {
            m_Populating = true;
            try
            {
                m_Field.SelectedIndex = -1;
                m_Enabled.Checked = false;
                m_StoredFieldNumber = MasterDataFieldNumber.Unknown;
                m_StoredEnabled = false;
            }
            finally
            {
                m_Populating = false;
            }
        }

        public void ControlsEnabling(bool enabled)
        {
            m_Field.Enabled = enabled;
            m_Enabled.Enabled = enabled;
        }

        private void SelectField(MasterDataFieldNumber fieldNumber)
        {
            m_Field.SelectedIndex = m_Field.FindItemIndex<ComboBoxItemMasterData>(i => i.Data == fieldNumber);
        }

        private void OnChanged(object sender, EventArgs e)
        {
            if (!m_Populating)
                DirtyUpdate?.Invoke(this, new DirtyEventArgs(IsDirty));
        }
    }

    /// <summary>
    /// A fixed row above the master data rows: a field every export holds, shown with its name
    /// and the value it is exported as; the operator cannot change it.
    /// </summary>
    internal class HardCodedControl : UserControl, IMasterDataControl
    {
        private readonly Label m_Description;
        private readonly TextBox m_Value;

        public HardCodedControl(Control parent, Point location, Size size, string description, string value, int dropDownWidth)
        {
            m_Description = new Label { AutoSize = false, Location = new Point(0, 6), Size = new Size(MasterDataControlDefinitions.DefaultMasterDataLeft - 4, 15), Text = description };
            m_Value = new TextBox { ReadOnly = true, Location = new Point(MasterDataControlDefinitions.DefaultMasterDataLeft, 2), Width = dropDownWidth, Text = value };
            Controls.AddRange(new Control[] { m_Description, m_Value });

            Location = location;
            Size = size;
            Parent = parent;
        }

        /// <summary>Never raised: the operator cannot change a fixed field.</summary>
#pragma warning disable 67
        public event EventHandler<DirtyEventArgs> DirtyUpdate;
#pragma warning restore 67

        /// <summary>A fixed field is no master data field.</summary>
        public MasterDataFieldNumber FieldNumber
        {
            get { return MasterDataFieldNumber.Unknown; }
        }

        /// <summary>A fixed field is always exported.</summary>
        public new bool Enabled
        {
            get { return true; }
        }

        public string Description
        {
            get { return m_Description.Text; }
            set { m_Description.Text = value; }
        }

        public int DescriptionWidth
        {
            get { return m_Description.Width; }
            set
            {
                m_Description.Width = value;
                m_Value.Left = Math.Max(MasterDataControlDefinitions.DefaultMasterDataLeft, m_Description.Right + 4);
            }
        }

        public int DropDownWidth
        {
            get { return m_Value.Width; }
            set { m_Value.Width = value; }
        }

        /// <summary>The operator cannot change a fixed field.</summary>
        public bool IsDirty
        {
            get { return false; }
        }

        /// <summary>
        /// A fixed field offers no choice: the master data items are not shown, only the field's
        /// own value.
        /// </summary>
        public void Init(IEnumerable<ComboBoxItemMasterData> masterDataItems)
        {
            m_Value.Visible = true;
        }

        /// <summary>The stored setup only tells whether the row is shown enabled.</summary>
        public void Populate(MasterDataFieldNumber fieldNumber, bool enable)
        {
            m_Value.Enabled = enable;
        }

        public void Clear()
        {
            m_Value.Text = string.Empty;
        }

        public void ControlsEnabling(bool enabled)
        {
            m_Value.Enabled = enabled;
        }
    }
}
