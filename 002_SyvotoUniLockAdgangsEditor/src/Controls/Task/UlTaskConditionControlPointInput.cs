/*
 * A Windows Forms user control that edits one input-trigger condition: an enabled flag, a name, a
 * control point picked from a list, an input number from 1 to 8 and a High or Low activation
 * level, with read-only status and last start and stop times shown above. Init fills the
 * control-point list, and Populate then loads the values and keeps the caller's condition as the
 * baseline. User edits raise Updated through NotifyUpdated, IsChanged compares the current
 * controls with that baseline, and Persist builds a new condition from the controls. The
 * m_IsUpdating flag is shared by every code-driven write, so only user edits reach subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
using RentalioResources = Syvoto.UniLock.Common.UnilockCommonResources.UnilockResources;

namespace Syvoto.UniLock.AdgangsEditor.Controls.Task
{
    public class UlTaskConditionControlPointInput : UserControl
    {
        /// <summary>
        /// While true, NotifyUpdated drops events, so values set from code in Init and Populate do
        /// not raise Updated.
        /// </summary>
        private bool m_IsUpdating;

        /// <summary>
        /// Not shown in any control. It is stored by Populate only so that Persist can hand it back
        /// to the caller.
        /// </summary>
        private int m_Index;
        /// <summary>
        /// Baseline for IsChanged, taken from the last Populate.
        /// </summary>
        private bool m_Enabled;
        /// <summary>
        /// This is the caller's own object, not a copy. It is null until the first Populate, and
        /// SetSelectedControlPoint would throw on it if called before then.
        /// </summary>
        private DomTaskConditionControlPointInput m_Condition;

        /// <summary>
        /// Raised for each user edit to any editable field. Subscribers can call IsChanged to learn
        /// whether the values now differ from the baseline.
        /// </summary>
        public event EventHandler Updated;

        public UlTaskConditionControlPointInput()
        {
            InitializeComponent();

            // The time boxes stay blank until Populate supplies timestamps.
            ultbLastStarted.Text = RentalioResources.EMPTY;
            ultbLastStopped.Text = RentalioResources.EMPTY;

            m_IsUpdating = false;
        }

        /// <summary>
        /// Must run before Populate, because SetSelectedControlPoint falls back to index 0, which
        /// needs at least the "none" entry.
        /// </summary>
        public void Init(dbOIDDictionary controlPoints)
        {
            try
            {
                // Clearing and refilling the items can raise SelectedIndexChanged, and the guard
                // keeps that from reaching Updated.
                m_IsUpdating = true;

                cbControlPoint.Items.Clear();
                // Index 0 is the "none" entry with id 0. Persist also writes 0 when nothing is
                // selected.
                cbControlPoint.Items.Add(new ComboBoxItemOid(0, RentalioResources.DEFAULT_TEXT_NONE));
                // The entries are sorted by each element's Value. Calling Init again clears any
                // selection, so Populate must follow it.
                foreach (var controlPoint in controlPoints.Elements.OrderBy(c => c.Value))
                {
                    cbControlPoint.Items.Add(new ComboBoxItemOid(controlPoint));
                }
            }
            finally
            {
                // Runs in finally so that an exception while filling the list cannot leave every
                // later user edit silenced.
                m_IsUpdating = false;
            }
        }

        public void Populate(bool enabled, int index, DomTaskConditionControlPointInput condition, bool active, DateTime? lastStarted, DateTime? lastStopped)
        {
            try
            {
                m_IsUpdating = true;

                m_Index = index;

                // Setting Checked raises CheckedChanged only when the value changes, so
                // SetEnabling is also called explicitly below.
                cbEnabled.Checked = m_Enabled = enabled;

                // For example, enabled true and active false give Off with the NOT_ACTIVE text.
                // Enabled false gives Unknown with an empty label.
                siActive.Status = GetStatus(enabled, active);
                lActive.Text = GetStatusDescription(enabled, active);
                // A null timestamp shows EMPTY instead of a formatted time.
                ultbLastStarted.Text = lastStarted.HasValue ? FormatUtils.FormatTime_YMD_HM(lastStarted.Value) : RentalioResources.EMPTY;
                ultbLastStopped.Text = lastStopped.HasValue ? FormatUtils.FormatTime_YMD_HM(lastStopped.Value) : RentalioResources.EMPTY;

                // Must be set before SetSelectedControlPoint, which reads ControlPointId.
                m_Condition = condition;

                // Writes to the caller's object, so a null name compares equal to the empty
                // TextBox text in IsChanged.
                if (m_Condition.Name == null) m_Condition.Name = string.Empty;
                tbName.Text = condition.Name;

                SetSelectedControlPoint();

                // Input must lie in 1–8, the range of nudInput, or setting Value throws.
                nudInput.Value = condition.Input;
                // Any level other than Low selects the High button. Checking one radio button
                // clears the other, because both sit in tlpSetup.
                if (condition.Condition == InputActivationLevel.Low)
                {
                    ulrbLow.Checked = true;
                }
                else
                {
                    ulrbHigh.Checked = true;
                }

                SetEnabling();
            }
            finally
            {
                m_IsUpdating = false;
            }
        }

        /// <summary>
        /// The index passes through unchanged from Populate. A fresh condition is built each call.
        /// </summary>
        public void Persist(out bool enabled, out int index, out DomTaskConditionControlPointInput condition)
        {
            index = m_Index;

            enabled = cbEnabled.Checked;

            var item = cbControlPoint.SelectedItem as ComboBoxItemOid;

            // Built entirely from the controls, so the name, id, input and level reflect the
            // user's edits. An empty selection gives ControlPointId 0, the same id as the "none"
            // entry.
            condition = new DomTaskConditionControlPointInput
            {
                Name = tbName.Text,
                ControlPointId = item?.Data ?? 0,
                Input = (byte)nudInput.Value,
                Condition = ulrbHigh.Checked ? InputActivationLevel.High : InputActivationLevel.Low
            };
        }

        /// <summary>
        /// Before any Populate, only the enabled flag is compared.
        /// </summary>
        public bool IsChanged()
        {
            // The checks return at the first difference. For example, unticking the checkbox
            // returns true before any field is compared.
            if (m_Enabled != cbEnabled.Checked) return true;

            if (m_Condition != null)
            {
                if (m_Condition.Name != tbName.Text) return true;
                // When nothing is selected, the control-point comparison is skipped rather than
                // counted as a change.
                if (cbControlPoint.SelectedItem is ComboBoxItemOid item && m_Condition.ControlPointId != item.Data) return true;
                // Compares the byte with the decimal by value, so a stored 3 and a shown 3 count
                // as equal.
                if (m_Condition.Input != nudInput.Value) return true;
                // A Low baseline needs ulrbLow checked. Any other baseline needs ulrbHigh checked,
                // which matches how Populate chose the button.
                if (m_Condition.Condition == InputActivationLevel.Low)
                {
                    if (!ulrbLow.Checked) return true;
                }
                else if (!ulrbHigh.Checked) return true;
            }

            return false;
        }

        /// <summary>
        /// Grey-out and notification both follow the checkbox. During Populate the notification is
        /// dropped, and Populate calls SetEnabling itself.
        /// </summary>
        private void UiOnEnabledChanged(object sender, EventArgs e)
        {
            SetEnabling();
            NotifyUpdated();
        }

        private void UiOnNameChanged(object sender, EventArgs e)
        {
            NotifyUpdated();
        }

        private void UiOnControlPointChanged(object sender, EventArgs e)
        {
            NotifyUpdated();
        }

        private void UiOnInputChanged(object sender, EventArgs e)
        {
            NotifyUpdated();
        }

        /// <summary>
        /// Only ulrbHigh is wired. Switching between the two radio buttons changes both, so this
        /// handler still fires either way.
        /// </summary>
        private void UiOnConditionChanged(object sender, EventArgs e)
        {
            NotifyUpdated();
        }

        private void SetEnabling()
        {
            // The two time boxes stay disabled from the designer. Only their style flag follows
            // the checkbox.
            ulrbHigh.Enabled = ulrbLow.Enabled = nudInput.Enabled = cbControlPoint.Enabled = tbName.Enabled = ultbLastStarted.OverrideDisabledStyle = ultbLastStopped.OverrideDisabledStyle = cbEnabled.Checked;
        }

        private void SetSelectedControlPoint()
        {
            // Assumes every item is a ComboBoxItemOid. An id not in the list falls back to the
            // "none" entry.
            var item = cbControlPoint.Items.Cast<ComboBoxItemOid>().AsEnumerable().FirstOrDefault(i => i.Data == m_Condition.ControlPointId);
            if (item != null)
            {
                cbControlPoint.SelectedItem = item;
            }
            else
            {
                // This index exists only if Init has run, since the list is otherwise empty.
                cbControlPoint.SelectedIndex = 0;
            }

        }

        private IOPortStatus GetStatus(bool enabled, bool active)
        {
            // A disabled trigger shows Unknown whatever the active flag.
            if (!enabled) return IOPortStatus.Unknown;
            if (active) return IOPortStatus.On;

            return IOPortStatus.Off;
        }

        private string GetStatusDescription(bool enabled, bool active)
        {
            if (!enabled) return RentalioResources.EMPTY;
            if (active) return RentalioResources.ACTIVE;

            return RentalioResources.NOT_ACTIVE;
        }

        /// <summary>
        /// Called by each user-edit handler. It does nothing without subscribers, and each call
        /// sends a new EventArgs.
        /// </summary>
        private void NotifyUpdated()
        {
            if (m_IsUpdating) return;
            Updated?.Invoke(this, new EventArgs());
        }

        #region Component Clean-up

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the managed path, and only when it has been created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;
        private GroupBox gbTrigger;
        private CheckBox cbEnabled;
        private TableLayoutPanel tlpTrigger;
        private UlRadioButton ulrbLow;
        /// <summary>
        /// The only radio button with CheckedChanged wired, to UiOnConditionChanged.
        /// </summary>
        private UlRadioButton ulrbHigh;
        private TableLayoutPanel tlpStatus;
        private StatusIndicator siActive;
        private Label label1;
        private Label lActive;
        private Label label2;
        private Label label3;
        private ULTextBox ultbLastStarted;
        private ULTextBox ultbLastStopped;
        private TableLayoutPanel tlpSetup;
        private Label label6;
        /// <summary>
        /// InitializeComponent sets a range of 1 to 8 and a start value of 1, and wires
        /// ValueChanged after setting that start value.
        /// </summary>
        private NumericUpDown nudInput;
        private Label label7;
        private Label label4;
        private Label label5;
        private TextBox tbName;
        /// <summary>
        /// The DropDownList style limits choices to the items added by Init, and
        /// SelectedIndexChanged is wired to UiOnControlPointChanged.
        /// </summary>
        private ComboBox cbControlPoint;

        /// <summary>
        /// Builds the layout and wires the handlers. cbEnabled is added to the control before
        /// gbTrigger, so it sits in front at the group box's top edge and acts as the group's
        /// caption.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbTrigger = new GroupBox();
            this.tlpTrigger = new TableLayoutPanel();
            this.tlpStatus = new TableLayoutPanel();
            this.siActive = new StatusIndicator();
            this.label1 = new Label();
            this.lActive = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.ultbLastStarted = new ULTextBox();
            this.ultbLastStopped = new ULTextBox();
            this.tlpSetup = new TableLayoutPanel();
            this.label6 = new Label();
            this.ulrbLow = new UlRadioButton();
            this.nudInput = new NumericUpDown();
            this.label7 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.ulrbHigh = new UlRadioButton();
            this.tbName = new TextBox();
            this.cbControlPoint = new ComboBox();
            this.cbEnabled = new CheckBox();
            this.gbTrigger.SuspendLayout();
            this.tlpTrigger.SuspendLayout();
            this.tlpStatus.SuspendLayout();
            this.tlpSetup.SuspendLayout();
            ((ISupportInitialize)(this.nudInput)).BeginInit();
            this.SuspendLayout();
            // 
            // gbTrigger
            // 
            this.gbTrigger.AutoSize = true;
            this.gbTrigger.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.gbTrigger.Controls.Add(this.tlpTrigger);
            this.gbTrigger.Dock = DockStyle.Fill;
            this.gbTrigger.Location = new Point(0, 0);
            this.gbTrigger.Margin = new Padding(0);
            this.gbTrigger.Name = "gbTrigger";
            this.gbTrigger.Size = new Size(415, 170);
            this.gbTrigger.TabIndex = 0;
            this.gbTrigger.TabStop = false;
            // 
            // tlpTrigger
            // 
            this.tlpTrigger.AutoSize = true;
            this.tlpTrigger.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpTrigger.ColumnCount = 1;
            this.tlpTrigger.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpTrigger.Controls.Add(this.tlpStatus, 0, 0);
            this.tlpTrigger.Controls.Add(this.tlpSetup, 0, 1);
            this.tlpTrigger.Dock = DockStyle.Fill;
            this.tlpTrigger.Location = new Point(3, 16);
            this.tlpTrigger.Margin = new Padding(0);
            this.tlpTrigger.Name = "tlpTrigger";
            this.tlpTrigger.Padding = new Padding(8);
            this.tlpTrigger.RowCount = 2;
            this.tlpTrigger.RowStyles.Add(new RowStyle());
            this.tlpTrigger.RowStyles.Add(new RowStyle());
            this.tlpTrigger.Size = new Size(409, 151);
            this.tlpTrigger.TabIndex = 0;
            // 
            // tlpStatus
            // 
            this.tlpStatus.AutoSize = true;
            this.tlpStatus.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpStatus.ColumnCount = 6;
            this.tlpTrigger.SetColumnSpan(this.tlpStatus, 2);
            this.tlpStatus.ColumnStyles.Add(new ColumnStyle());
            this.tlpStatus.ColumnStyles.Add(new ColumnStyle());
            this.tlpStatus.ColumnStyles.Add(new ColumnStyle());
            this.tlpStatus.ColumnStyles.Add(new ColumnStyle());
            this.tlpStatus.ColumnStyles.Add(new ColumnStyle());
            this.tlpStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tlpStatus.Controls.Add(this.siActive, 1, 0);
            this.tlpStatus.Controls.Add(this.label1, 0, 0);
            this.tlpStatus.Controls.Add(this.lActive, 2, 0);
            this.tlpStatus.Controls.Add(this.label2, 1, 1);
            this.tlpStatus.Controls.Add(this.label3, 4, 1);
            this.tlpStatus.Controls.Add(this.ultbLastStarted, 3, 1);
            this.tlpStatus.Controls.Add(this.ultbLastStopped, 5, 1);
            this.tlpStatus.Dock = DockStyle.Fill;
            this.tlpStatus.Location = new Point(8, 8);
            this.tlpStatus.Margin = new Padding(0);
            this.tlpStatus.Name = "tlpStatus";
            this.tlpStatus.RowCount = 2;
            this.tlpStatus.RowStyles.Add(new RowStyle());
            this.tlpStatus.RowStyles.Add(new RowStyle());
            this.tlpStatus.Size = new Size(393, 54);
            this.tlpStatus.TabIndex = 0;
            // 
            // siActive
            // 
            this.siActive.Anchor = AnchorStyles.Left;
            this.siActive.ColorOffline = Color.Red;
            this.siActive.ColorOfflineGradient = Color.Empty;
            this.siActive.ColorOnline = Color.FromArgb(0, 192, 0);
            this.siActive.ColorOnlineGradient = Color.Empty;
            this.siActive.ColorUnknown = SystemColors.Control;
            this.siActive.ColorUnknownGradient = Color.Empty;
            this.siActive.ColorWaiting = Color.Yellow;
            this.siActive.ColorWaitingGradient = Color.Empty;
            this.siActive.Location = new Point(75, 9);
            this.siActive.Margin = new Padding(4, 0, 5, 0);
            this.siActive.Name = "siActive";
            this.siActive.NodeStatus = ULNodeStatus.Unknown;
            this.siActive.Size = new Size(9, 9);
            this.siActive.Status = IOPortStatus.Unknown;
            this.siActive.TabIndex = 1;
            this.siActive.TabStop = false;
            this.siActive.Tag = "1";
            this.siActive.Type = IndicatorType.Circle;
            this.siActive.Waiting = false;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(0, 7);
            this.label1.Margin = new Padding(0, 7, 0, 7);
            this.label1.Name = "label1";
            this.label1.Size = new Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Triggerstatus:";
            // 
            // lActive
            // 
            this.lActive.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lActive.AutoSize = true;
            this.tlpStatus.SetColumnSpan(this.lActive, 4);
            this.lActive.Location = new Point(89, 7);
            this.lActive.Margin = new Padding(0);
            this.lActive.Name = "lActive";
            this.lActive.Size = new Size(304, 13);
            this.lActive.TabIndex = 2;
            this.lActive.Text = "-";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.tlpStatus.SetColumnSpan(this.label2, 2);
            this.label2.Location = new Point(71, 34);
            this.label2.Margin = new Padding(0, 7, 3, 7);
            this.label2.Name = "label2";
            this.label2.Size = new Size(62, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Sidste start:";
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(236, 34);
            this.label3.Margin = new Padding(7, 7, 3, 7);
            this.label3.Name = "label3";
            this.label3.Size = new Size(62, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Sidste stop:";
            // 
            // ultbLastStarted
            // 
            this.ultbLastStarted.Anchor = AnchorStyles.Left;
            this.ultbLastStarted.Enabled = false;
            this.ultbLastStarted.Location = new Point(136, 30);
            this.ultbLastStarted.Margin = new Padding(0);
            this.ultbLastStarted.Name = "ultbLastStarted";
            this.ultbLastStarted.OverrideDisabledStyle = true;
            this.ultbLastStarted.OverrideReadOnlyStyle = true;
            this.ultbLastStarted.ReadOnly = true;
            this.ultbLastStarted.Size = new Size(93, 20);
            this.ultbLastStarted.TabIndex = 4;
            // 
            // ultbLastStopped
            // 
            this.ultbLastStopped.Anchor = AnchorStyles.Left;
            this.ultbLastStopped.Enabled = false;
            this.ultbLastStopped.Location = new Point(301, 30);
            this.ultbLastStopped.Margin = new Padding(0);
            this.ultbLastStopped.Name = "ultbLastStopped";
            this.ultbLastStopped.OverrideDisabledStyle = true;
            this.ultbLastStopped.OverrideReadOnlyStyle = true;
            this.ultbLastStopped.ReadOnly = true;
            this.ultbLastStopped.Size = new Size(92, 20);
            this.ultbLastStopped.TabIndex = 6;
            // 
            // tlpSetup
            // 
            this.tlpSetup.AutoSize = true;
            this.tlpSetup.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlpSetup.ColumnCount = 5;
            this.tlpSetup.ColumnStyles.Add(new ColumnStyle());
            this.tlpSetup.ColumnStyles.Add(new ColumnStyle());
            this.tlpSetup.ColumnStyles.Add(new ColumnStyle());
            this.tlpSetup.ColumnStyles.Add(new ColumnStyle());
            this.tlpSetup.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpSetup.Controls.Add(this.label6, 0, 2);
            this.tlpSetup.Controls.Add(this.ulrbLow, 4, 2);
            this.tlpSetup.Controls.Add(this.nudInput, 1, 2);
            this.tlpSetup.Controls.Add(this.label7, 2, 2);
            this.tlpSetup.Controls.Add(this.label4, 0, 0);
            this.tlpSetup.Controls.Add(this.label5, 0, 1);
            this.tlpSetup.Controls.Add(this.ulrbHigh, 3, 2);
            this.tlpSetup.Controls.Add(this.tbName, 1, 0);
            this.tlpSetup.Controls.Add(this.cbControlPoint, 1, 1);
            this.tlpSetup.Dock = DockStyle.Fill;
            this.tlpSetup.Location = new Point(8, 62);
            this.tlpSetup.Margin = new Padding(0);
            this.tlpSetup.Name = "tlpSetup";
            this.tlpSetup.RowCount = 3;
            this.tlpSetup.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tlpSetup.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tlpSetup.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tlpSetup.Size = new Size(393, 81);
            this.tlpSetup.TabIndex = 1;
            // 
            // label6
            // 
            this.label6.Anchor = AnchorStyles.Left;
            this.label6.AutoSize = true;
            this.label6.Location = new Point(0, 61);
            this.label6.Margin = new Padding(0, 7, 3, 7);
            this.label6.Name = "label6";
            this.label6.Size = new Size(49, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Indgang:";
            // 
            // ulrbLow
            // 
            this.ulrbLow.Anchor = AnchorStyles.Left;
            this.ulrbLow.AutoSize = true;
            this.ulrbLow.Location = new Point(241, 59);
            this.ulrbLow.Margin = new Padding(0);
            this.ulrbLow.Name = "ulrbLow";
            this.ulrbLow.OverrideDisabledStyle = true;
            this.ulrbLow.Size = new Size(43, 17);
            this.ulrbLow.TabIndex = 8;
            this.ulrbLow.TabStop = true;
            this.ulrbLow.Text = "Lav";
            this.ulrbLow.UseVisualStyleBackColor = true;
            // 
            // nudInput
            // 
            this.nudInput.Anchor = AnchorStyles.Left;
            this.nudInput.Location = new Point(67, 57);
            this.nudInput.Margin = new Padding(0);
            this.nudInput.Maximum = new decimal(new int[] { 8, 0, 0, 0 });
            this.nudInput.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudInput.Name = "nudInput";
            this.nudInput.Size = new Size(40, 20);
            this.nudInput.TabIndex = 5;
            this.nudInput.TextAlign = HorizontalAlignment.Right;
            this.nudInput.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudInput.ValueChanged += new EventHandler(this.UiOnInputChanged);
            // 
            // label7
            // 
            this.label7.Anchor = AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Location = new Point(127, 61);
            this.label7.Margin = new Padding(20, 7, 3, 7);
            this.label7.Name = "label7";
            this.label7.Size = new Size(55, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Aktiv ved:";
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Left;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(0, 7);
            this.label4.Margin = new Padding(0, 7, 3, 7);
            this.label4.Name = "label4";
            this.label4.Size = new Size(64, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Beskrivelse:";
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(0, 34);
            this.label5.Margin = new Padding(0, 7, 3, 7);
            this.label5.Name = "label5";
            this.label5.Size = new Size(47, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "K-punkt:";
            // 
            // ulrbHigh
            // 
            this.ulrbHigh.Anchor = AnchorStyles.Left;
            this.ulrbHigh.AutoSize = true;
            this.ulrbHigh.Location = new Point(185, 59);
            this.ulrbHigh.Margin = new Padding(0, 0, 15, 0);
            this.ulrbHigh.Name = "ulrbHigh";
            this.ulrbHigh.OverrideDisabledStyle = true;
            this.ulrbHigh.Size = new Size(41, 17);
            this.ulrbHigh.TabIndex = 7;
            this.ulrbHigh.TabStop = true;
            this.ulrbHigh.Text = "Høj";
            this.ulrbHigh.UseVisualStyleBackColor = true;
            this.ulrbHigh.CheckedChanged += new EventHandler(this.UiOnConditionChanged);
            // 
            // tbName
            // 
            this.tbName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tlpSetup.SetColumnSpan(this.tbName, 4);
            this.tbName.Location = new Point(67, 3);
            this.tbName.Margin = new Padding(0);
            this.tbName.Name = "tbName";
            this.tbName.Size = new Size(326, 20);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new EventHandler(this.UiOnNameChanged);
            // 
            // cbControlPoint
            // 
            this.cbControlPoint.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.tlpSetup.SetColumnSpan(this.cbControlPoint, 4);
            this.cbControlPoint.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbControlPoint.FormattingEnabled = true;
            this.cbControlPoint.Location = new Point(67, 30);
            this.cbControlPoint.Margin = new Padding(0);
            this.cbControlPoint.Name = "cbControlPoint";
            this.cbControlPoint.Size = new Size(326, 21);
            this.cbControlPoint.TabIndex = 3;
            this.cbControlPoint.SelectedIndexChanged += new EventHandler(this.UiOnControlPointChanged);
            // 
            // cbEnabled
            // 
            this.cbEnabled.AutoSize = true;
            this.cbEnabled.Location = new Point(12, 0);
            this.cbEnabled.Margin = new Padding(0);
            this.cbEnabled.Name = "cbEnabled";
            this.cbEnabled.Size = new Size(59, 17);
            this.cbEnabled.TabIndex = 0;
            this.cbEnabled.Text = "Trigger";
            this.cbEnabled.UseVisualStyleBackColor = true;
            this.cbEnabled.CheckedChanged += new EventHandler(this.UiOnEnabledChanged);
            // 
            // UlTaskConditionControlPointInput
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.cbEnabled);
            this.Controls.Add(this.gbTrigger);
            this.Name = "UlTaskConditionControlPointInput";
            this.Size = new Size(415, 170);
            this.gbTrigger.ResumeLayout(false);
            this.gbTrigger.PerformLayout();
            this.tlpTrigger.ResumeLayout(false);
            this.tlpTrigger.PerformLayout();
            this.tlpStatus.ResumeLayout(false);
            this.tlpStatus.PerformLayout();
            this.tlpSetup.ResumeLayout(false);
            this.tlpSetup.PerformLayout();
            ((ISupportInitialize)(this.nudInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
