using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.General.Management;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Interfaces;
using Xceed.Grid;
using Xceed.Grid.Editors;
using Xceed.Grid.DataSources;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;

namespace Syvoto.UniLock.AdgangsEditor
{
  public partial class ObjectLocations : ObjectBase
  {
    #region Windows Form Designer generated code

    /// <summary>
    /// Builds the local, modem and IP panels side by side, plus the control-point and note tabs.
    /// Each Checked or Value is set before its handler is attached, so no change handler runs
    /// during construction; keep that order when editing.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectLocations));
      tabControl_Lokaliteter1 = new System.Windows.Forms.TabControl();
      tabPage_Lokaliteter1 = new UniLockTabPage(this.components);
      tlp_Locality = new System.Windows.Forms.TableLayoutPanel();
      tlp_Local = new System.Windows.Forms.TableLayoutPanel();
      gb_LocalDevice = new System.Windows.Forms.GroupBox();
      tlp_LocalDevice = new System.Windows.Forms.TableLayoutPanel();
      tlp_LocalDeviceSelection = new System.Windows.Forms.TableLayoutPanel();
      rb_LocalDeviceCV10 = new System.Windows.Forms.RadioButton();
      rb_LocalDeviceCV12 = new System.Windows.Forms.RadioButton();
      tlp_LocalDeviceCV10Portnumber = new System.Windows.Forms.TableLayoutPanel();
      l_LocalDeviceCV10PortnumberNote = new System.Windows.Forms.Label();
      l_LocalDeviceCV10Portnumber = new System.Windows.Forms.Label();
      nud_LocalDeviceCV10Portnumber = new System.Windows.Forms.NumericUpDown();
      l_LocalDeviceCV10PortnumberDefault = new System.Windows.Forms.Label();
      tlp_LocalDeviceCV12Idnumber = new System.Windows.Forms.TableLayoutPanel();
      l_LocalDeviceCV12IdnumberNote = new System.Windows.Forms.Label();
      l_LocalDeviceCV12Idnumber = new System.Windows.Forms.Label();
      nud_LocalDeviceCV12Idnumber = new System.Windows.Forms.NumericUpDown();
      l_LocalDeviceCV12IdnumberDefault = new System.Windows.Forms.Label();
      tlp_Modem = new System.Windows.Forms.TableLayoutPanel();
      gb_ModemDevice = new System.Windows.Forms.GroupBox();
      tlp_ModemDevice = new System.Windows.Forms.TableLayoutPanel();
      tlp_ModemDeviceSelection = new System.Windows.Forms.TableLayoutPanel();
      rb_ModemDeviceCV61 = new System.Windows.Forms.RadioButton();
      rb_ModemDeviceCV17 = new System.Windows.Forms.RadioButton();
      tlp_ModemDeviceCV61Portnumber = new System.Windows.Forms.TableLayoutPanel();
      l_ModemDeviceCV61PortnumberNote = new System.Windows.Forms.Label();
      l_ModemDeviceCV61Portnumber = new System.Windows.Forms.Label();
      nud_ModemDeviceCV61Portnumber = new System.Windows.Forms.NumericUpDown();
      l_ModemDeviceCV61PortnumberDefault = new System.Windows.Forms.Label();
      tlp_ModemDeviceCV17Idnumber = new System.Windows.Forms.TableLayoutPanel();
      l_ModemDeviceCV17IdnumberNote = new System.Windows.Forms.Label();
      l_ModemDeviceCV17Idnumber = new System.Windows.Forms.Label();
      nud_ModemDeviceCV17Idnumber = new System.Windows.Forms.NumericUpDown();
      l_ModemDeviceCV17IdnumberDefault = new System.Windows.Forms.Label();
      tlp_ModemDeviceCV17Ipaddress = new System.Windows.Forms.TableLayoutPanel();
      l_ModemDeviceCV17Iphostname = new System.Windows.Forms.Label();
      tb_ModemDeviceCV17Iphostname = new System.Windows.Forms.TextBox();
      l_ModemDeviceCV17Ipport = new System.Windows.Forms.Label();
      tb_ModemDeviceCV17Ipport = new System.Windows.Forms.TextBox();
      l_ModemDeviceCV17IpportDefault = new System.Windows.Forms.Label();
      l_ModemDeviceCV17IphostnameNote = new System.Windows.Forms.Label();
      tlp_ModemDeviceCV17Accesscode = new System.Windows.Forms.TableLayoutPanel();
      l_ModemDeviceCV17Accesscode = new System.Windows.Forms.Label();
      tb_ModemDeviceCV17Accesscode = new System.Windows.Forms.TextBox();
      l_ModemDeviceCV17AccesscodeNote = new System.Windows.Forms.Label();
      gb_ModemDeviceRemote = new System.Windows.Forms.GroupBox();
      tlp_ModemDeviceRemote = new System.Windows.Forms.TableLayoutPanel();
      l_ModemDeviceRemoteDialnumber = new System.Windows.Forms.Label();
      tb_ModemDeviceRemoteDialnumber = new System.Windows.Forms.TextBox();
      l_ModemDeviceRemoteDialnumberNote = new System.Windows.Forms.Label();
      l_ModemDeviceRemoteAccesscode = new System.Windows.Forms.Label();
      tb_ModemDeviceRemoteAccesscode = new System.Windows.Forms.TextBox();
      l_ModemDeviceRemoteAccesscodeNote = new System.Windows.Forms.Label();
      gb_ModemPolling = new System.Windows.Forms.GroupBox();
      tlp_ModemPolling = new System.Windows.Forms.TableLayoutPanel();
      l_ModemPollingTimeLimited = new System.Windows.Forms.Label();
      l_ModemPollingTimeLimitedFrom = new System.Windows.Forms.Label();
      dtp_ModemPollingTimeLimitedFrom = new System.Windows.Forms.DateTimePicker();
      l_ModemPollingTimeLimitedTo = new System.Windows.Forms.Label();
      dtp_ModemPollingTimeLimitedTo = new System.Windows.Forms.DateTimePicker();
      cb_ModemPolling247 = new System.Windows.Forms.CheckBox();
      l_ModemPollingTimeLimitedInterval = new System.Windows.Forms.Label();
      dtp_ModemPollingTimeLimitedInterval = new System.Windows.Forms.DateTimePicker();
      l_ModemPollingTimeLimitedIntervalNote = new System.Windows.Forms.Label();
      l_ModemPollingNote = new System.Windows.Forms.Label();
      tlp_IP = new System.Windows.Forms.TableLayoutPanel();
      gb_IPDevice = new System.Windows.Forms.GroupBox();
      tlp_IPDevice = new System.Windows.Forms.TableLayoutPanel();
      tlp_IPDeviceSelection = new System.Windows.Forms.TableLayoutPanel();
      rb_IPDeviceCV72v1 = new System.Windows.Forms.RadioButton();
      rb_IPDeviceCV72v2 = new System.Windows.Forms.RadioButton();
      tlp_IPDeviceCV72Ipaddress = new System.Windows.Forms.TableLayoutPanel();
      l_IPDeviceCV72Iphostname = new System.Windows.Forms.Label();
      tb_IPDeviceCV72Iphostname = new System.Windows.Forms.TextBox();
      l_IPDeviceCV72Ipport = new System.Windows.Forms.Label();
      tb_IPDeviceCV72Ipport = new System.Windows.Forms.TextBox();
      l_IPDeviceCV72IpportDefault = new System.Windows.Forms.Label();
      l_IPDeviceCV72IphostnameNote = new System.Windows.Forms.Label();
      tlp_IPDeviceCV72v1Encryptionkey = new System.Windows.Forms.TableLayoutPanel();
      l_IPDeviceCV72v1Encryptionkey = new System.Windows.Forms.Label();
      tb_IPDeviceCV72v1Encryptionkey = new System.Windows.Forms.TextBox();
      l_IPDeviceCV72v1EncryptionkeyNote = new System.Windows.Forms.Label();
      tlp_IPDeviceCV72v2Accesscode = new System.Windows.Forms.TableLayoutPanel();
      l_IPDeviceCV72v2Accesscode = new System.Windows.Forms.Label();
      tb_IPDeviceCV72v2Accesscode = new System.Windows.Forms.TextBox();
      l_IPDeviceCV72v2AccesscodeNote = new System.Windows.Forms.Label();
      gb_IPPolling = new System.Windows.Forms.GroupBox();
      tlp_IPPolling = new System.Windows.Forms.TableLayoutPanel();
      tlp_IPPollingSelection = new System.Windows.Forms.TableLayoutPanel();
      rb_IPPollingContinuous = new System.Windows.Forms.RadioButton();
      rb_IPPollingTimeLimited = new System.Windows.Forms.RadioButton();
      tlp_IPPollingSetting = new System.Windows.Forms.TableLayoutPanel();
      l_IPPollingTimeLimited = new System.Windows.Forms.Label();
      l_IPPollingTimeLimitedFrom = new System.Windows.Forms.Label();
      dtp_IPPollingTimeLimitedFrom = new System.Windows.Forms.DateTimePicker();
      l_IPPollingTimeLimitedTo = new System.Windows.Forms.Label();
      dtp_IPPollingTimeLimitedTo = new System.Windows.Forms.DateTimePicker();
      cb_IPPolling247 = new System.Windows.Forms.CheckBox();
      l_IPPollingTimeLimitedInterval = new System.Windows.Forms.Label();
      dtp_IPPollingTimeLimitedInterval = new System.Windows.Forms.DateTimePicker();
      l_IPPollingTimeLimitedIntervalNote = new System.Windows.Forms.Label();
      l_IPPollingNote = new System.Windows.Forms.Label();
      gb_LocalityTypeSelection = new System.Windows.Forms.GroupBox();
      rb_ConnectionTypeLocal = new System.Windows.Forms.RadioButton();
      rb_ConnectionTypeModem = new System.Windows.Forms.RadioButton();
      rb_ConnectionTypeIP = new System.Windows.Forms.RadioButton();
      cb_LocalityPolled = new System.Windows.Forms.CheckBox();
      tabPage_Lokaliteter2 = new UniLockTabPage(this.components);
      accessPanelControlPoints = new Syvoto.UniLock.Common.UnilockControls.AccessRestrictable.AccessRestrictablePanel();
      p_Controlpoints = new System.Windows.Forms.Panel();
      sc_Controlpoints = new System.Windows.Forms.SplitContainer();
      tlp_Controlpoints = new System.Windows.Forms.TableLayoutPanel();
      xg_ControlPointList = new ULXceedGrid(this.components);
      dataRowTemplate1 = new Xceed.Grid.DataRow();
      groupByRow1 = new Xceed.Grid.GroupByRow();
      columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
      label_Lokaliteter_KPunkter1 = new System.Windows.Forms.Label();
      b_ControlPoints = new System.Windows.Forms.Button();
      tabPage_Lokaliteter3 = new UniLockTabPage(this.components);
      tb_Note = new System.Windows.Forms.TextBox();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.tpObjectListAll.SuspendLayout();
      this.tpObjectTreeAll.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
      this.splitContainer2.Panel1.SuspendLayout();
      this.splitContainer2.Panel2.SuspendLayout();
      this.splitContainer2.SuspendLayout();
      this.tabControl_Base1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).BeginInit();
      tabControl_Lokaliteter1.SuspendLayout();
      tabPage_Lokaliteter1.SuspendLayout();
      tlp_Locality.SuspendLayout();
      tlp_Local.SuspendLayout();
      gb_LocalDevice.SuspendLayout();
      tlp_LocalDevice.SuspendLayout();
      tlp_LocalDeviceSelection.SuspendLayout();
      tlp_LocalDeviceCV10Portnumber.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(nud_LocalDeviceCV10Portnumber)).BeginInit();
      tlp_LocalDeviceCV12Idnumber.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(nud_LocalDeviceCV12Idnumber)).BeginInit();
      tlp_Modem.SuspendLayout();
      gb_ModemDevice.SuspendLayout();
      tlp_ModemDevice.SuspendLayout();
      tlp_ModemDeviceSelection.SuspendLayout();
      tlp_ModemDeviceCV61Portnumber.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(nud_ModemDeviceCV61Portnumber)).BeginInit();
      tlp_ModemDeviceCV17Idnumber.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(nud_ModemDeviceCV17Idnumber)).BeginInit();
      tlp_ModemDeviceCV17Ipaddress.SuspendLayout();
      tlp_ModemDeviceCV17Accesscode.SuspendLayout();
      gb_ModemDeviceRemote.SuspendLayout();
      tlp_ModemDeviceRemote.SuspendLayout();
      gb_ModemPolling.SuspendLayout();
      tlp_ModemPolling.SuspendLayout();
      tlp_IP.SuspendLayout();
      gb_IPDevice.SuspendLayout();
      tlp_IPDevice.SuspendLayout();
      tlp_IPDeviceSelection.SuspendLayout();
      tlp_IPDeviceCV72Ipaddress.SuspendLayout();
      tlp_IPDeviceCV72v1Encryptionkey.SuspendLayout();
      tlp_IPDeviceCV72v2Accesscode.SuspendLayout();
      gb_IPPolling.SuspendLayout();
      tlp_IPPolling.SuspendLayout();
      tlp_IPPollingSelection.SuspendLayout();
      tlp_IPPollingSetting.SuspendLayout();
      gb_LocalityTypeSelection.SuspendLayout();
      tabPage_Lokaliteter2.SuspendLayout();
      this.accessPanelControlPoints.ClientArea.SuspendLayout();
      p_Controlpoints.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(sc_Controlpoints)).BeginInit();
      sc_Controlpoints.Panel1.SuspendLayout();
      sc_Controlpoints.SuspendLayout();
      tlp_Controlpoints.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(xg_ControlPointList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).BeginInit();
      tabPage_Lokaliteter3.SuspendLayout();
      SuspendLayout();
      // 
      // toolStripPanel_Top
      // 
      toolStripPanel_Top.Size = new System.Drawing.Size(1447, 25);
      // 
      // toolStripPanel_Buttom
      // 
      toolStripPanel_Buttom.Location = new System.Drawing.Point(0, 690);
      toolStripPanel_Buttom.Size = new System.Drawing.Size(1447, 22);
      // 
      // splitContainer1
      // 
      splitContainer1.Size = new System.Drawing.Size(1447, 665);
      splitContainer1.SplitterDistance = 184;
      // 
      // tpObjectListAll
      // 
      tpObjectListAll.Size = new System.Drawing.Size(176, 639);
      // 
      // tpObjectTreeAll
      // 
      tpObjectTreeAll.Size = new System.Drawing.Size(176, 529);
      // 
      // ObjectTreeAll
      // 
      ObjectTreeAll.LineColor = System.Drawing.Color.Black;
      ObjectTreeAll.Size = new System.Drawing.Size(170, 523);
      // 
      // tbObjectName
      // 
      tbObjectName.TabIndex = 1;
      // 
      // splitContainer2
      // 
      splitContainer2.Panel2.Controls.Add(tabControl_Lokaliteter1);
      splitContainer2.Size = new System.Drawing.Size(1258, 665);
      // 
      // tabControl_Base1
      // 
      tabControl_Base1.Size = new System.Drawing.Size(184, 665);
      // 
      // ObjectListAll
      // 
      ObjectListAll.FixedColumnSplitter.Visible = false;
      ObjectListAll.RowSelectorPane.AllowRowResize = false;
      ObjectListAll.RowSelectorPane.Visible = false;
      ObjectListAll.Size = new System.Drawing.Size(170, 633);
      // 
      // tabControl_Lokaliteter1
      // 
      tabControl_Lokaliteter1.Controls.Add(tabPage_Lokaliteter1);
      tabControl_Lokaliteter1.Controls.Add(tabPage_Lokaliteter2);
      tabControl_Lokaliteter1.Controls.Add(tabPage_Lokaliteter3);
      tabControl_Lokaliteter1.Dock = System.Windows.Forms.DockStyle.Fill;
      tabControl_Lokaliteter1.HotTrack = true;
      tabControl_Lokaliteter1.Location = new System.Drawing.Point(0, 0);
      tabControl_Lokaliteter1.Name = "tabControl_Lokaliteter1";
      tabControl_Lokaliteter1.SelectedIndex = 0;
      tabControl_Lokaliteter1.Size = new System.Drawing.Size(1258, 631);
      tabControl_Lokaliteter1.TabIndex = 2;
      // 
      // tabPage_Lokaliteter1
      // 
      tabPage_Lokaliteter1.AutoScroll = true;
      tabPage_Lokaliteter1.BackColor = System.Drawing.Color.Transparent;
      tabPage_Lokaliteter1.Controls.Add(tlp_Locality);
      tabPage_Lokaliteter1.Controls.Add(gb_LocalityTypeSelection);
      tabPage_Lokaliteter1.Controls.Add(cb_LocalityPolled);
      tabPage_Lokaliteter1.Location = new System.Drawing.Point(4, 22);
      tabPage_Lokaliteter1.Name = "tabPage_Lokaliteter1";
      tabPage_Lokaliteter1.ObjectType = UniLockObjectType.Locality;
      tabPage_Lokaliteter1.Padding = new System.Windows.Forms.Padding(3);
      tabPage_Lokaliteter1.Size = new System.Drawing.Size(1250, 605);
      tabPage_Lokaliteter1.TabIndex = 0;
      tabPage_Lokaliteter1.Text = "Forbindelse";
      tabPage_Lokaliteter1.UseVisualStyleBackColor = true;
      // 
      // tlp_Locality
      // 
      tlp_Locality.AutoSize = true;
      tlp_Locality.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_Locality.ColumnCount = 3;
      tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_Locality.Controls.Add(tlp_Local, 0, 0);
      tlp_Locality.Controls.Add(tlp_Modem, 1, 0);
      tlp_Locality.Controls.Add(tlp_IP, 2, 0);
      tlp_Locality.Location = new System.Drawing.Point(4, 100);
      tlp_Locality.Name = "tlp_Locality";
      tlp_Locality.RowCount = 1;
      tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 717F));
      tlp_Locality.Size = new System.Drawing.Size(1353, 717);
      tlp_Locality.TabIndex = 2;
      // 
      // tlp_Local
      // 
      tlp_Local.AutoSize = true;
      tlp_Local.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_Local.ColumnCount = 1;
      tlp_Local.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_Local.Controls.Add(gb_LocalDevice, 0, 0);
      tlp_Local.Dock = System.Windows.Forms.DockStyle.Fill;
      tlp_Local.Location = new System.Drawing.Point(0, 0);
      tlp_Local.Margin = new System.Windows.Forms.Padding(0);
      tlp_Local.Name = "tlp_Local";
      tlp_Local.RowCount = 1;
      tlp_Local.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tlp_Local.Size = new System.Drawing.Size(451, 717);
      tlp_Local.TabIndex = 2;
      // 
      // gb_LocalDevice
      // 
      gb_LocalDevice.AutoSize = true;
      gb_LocalDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      gb_LocalDevice.Controls.Add(tlp_LocalDevice);
      gb_LocalDevice.Location = new System.Drawing.Point(3, 3);
      gb_LocalDevice.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
      gb_LocalDevice.MinimumSize = new System.Drawing.Size(445, 0);
      gb_LocalDevice.Name = "gb_LocalDevice";
      gb_LocalDevice.Size = new System.Drawing.Size(445, 217);
      gb_LocalDevice.TabIndex = 0;
      gb_LocalDevice.TabStop = false;
      gb_LocalDevice.Text = "Porttype";
      // 
      // tlp_LocalDevice
      // 
      tlp_LocalDevice.AutoSize = true;
      tlp_LocalDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_LocalDevice.ColumnCount = 1;
      tlp_LocalDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tlp_LocalDevice.Controls.Add(tlp_LocalDeviceSelection, 0, 0);
      tlp_LocalDevice.Controls.Add(tlp_LocalDeviceCV10Portnumber, 0, 1);
      tlp_LocalDevice.Controls.Add(tlp_LocalDeviceCV12Idnumber, 0, 2);
      tlp_LocalDevice.Location = new System.Drawing.Point(0, 20);
      tlp_LocalDevice.Margin = new System.Windows.Forms.Padding(0);
      tlp_LocalDevice.Name = "tlp_LocalDevice";
      tlp_LocalDevice.RowCount = 3;
      tlp_LocalDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_LocalDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_LocalDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_LocalDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      tlp_LocalDevice.Size = new System.Drawing.Size(397, 181);
      tlp_LocalDevice.TabIndex = 0;
      // 
      // tlp_LocalDeviceSelection
      // 
      tlp_LocalDeviceSelection.AutoSize = true;
      tlp_LocalDeviceSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_LocalDeviceSelection.ColumnCount = 1;
      tlp_LocalDeviceSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tlp_LocalDeviceSelection.Controls.Add(rb_LocalDeviceCV10, 0, 0);
      tlp_LocalDeviceSelection.Controls.Add(rb_LocalDeviceCV12, 0, 1);
      tlp_LocalDeviceSelection.Location = new System.Drawing.Point(7, 0);
      tlp_LocalDeviceSelection.Margin = new System.Windows.Forms.Padding(7, 0, 0, 10);
      tlp_LocalDeviceSelection.Name = "tlp_LocalDeviceSelection";
      tlp_LocalDeviceSelection.RowCount = 2;
      tlp_LocalDeviceSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_LocalDeviceSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_LocalDeviceSelection.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      tlp_LocalDeviceSelection.Size = new System.Drawing.Size(76, 46);
      tlp_LocalDeviceSelection.TabIndex = 0;
      // 
      // rb_LocalDeviceCV10
      // 
      rb_LocalDeviceCV10.AutoSize = true;
      rb_LocalDeviceCV10.Checked = true;
      rb_LocalDeviceCV10.Location = new System.Drawing.Point(3, 3);
      rb_LocalDeviceCV10.Name = "rb_LocalDeviceCV10";
      rb_LocalDeviceCV10.Size = new System.Drawing.Size(70, 17);
      rb_LocalDeviceCV10.TabIndex = 0;
      rb_LocalDeviceCV10.TabStop = true;
      rb_LocalDeviceCV10.Text = "&COM-port";
      rb_LocalDeviceCV10.UseVisualStyleBackColor = true;
      rb_LocalDeviceCV10.CheckedChanged += OnLocalDeviceTypeChanged;
      // 
      // rb_LocalDeviceCV12
      // 
      rb_LocalDeviceCV12.AutoSize = true;
      rb_LocalDeviceCV12.Location = new System.Drawing.Point(3, 26);
      rb_LocalDeviceCV12.Name = "rb_LocalDeviceCV12";
      rb_LocalDeviceCV12.Size = new System.Drawing.Size(47, 17);
      rb_LocalDeviceCV12.TabIndex = 1;
      rb_LocalDeviceCV12.Text = "&USB";
      rb_LocalDeviceCV12.UseVisualStyleBackColor = true;
      rb_LocalDeviceCV12.CheckedChanged += OnLocalDeviceTypeChanged;
      // 
      // tlp_LocalDeviceCV10Portnumber
      // 
      tlp_LocalDeviceCV10Portnumber.AutoSize = true;
      tlp_LocalDeviceCV10Portnumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_LocalDeviceCV10Portnumber.ColumnCount = 3;
      tlp_LocalDeviceCV10Portnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      tlp_LocalDeviceCV10Portnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_LocalDeviceCV10Portnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_LocalDeviceCV10Portnumber.Controls.Add(l_LocalDeviceCV10PortnumberNote, 0, 0);
      tlp_LocalDeviceCV10Portnumber.Controls.Add(l_LocalDeviceCV10Portnumber, 0, 1);
      tlp_LocalDeviceCV10Portnumber.Controls.Add(nud_LocalDeviceCV10Portnumber, 1, 1);
      tlp_LocalDeviceCV10Portnumber.Controls.Add(l_LocalDeviceCV10PortnumberDefault, 2, 1);
      tlp_LocalDeviceCV10Portnumber.Location = new System.Drawing.Point(27, 56);
      tlp_LocalDeviceCV10Portnumber.Margin = new System.Windows.Forms.Padding(27, 0, 0, 0);
      tlp_LocalDeviceCV10Portnumber.Name = "tlp_LocalDeviceCV10Portnumber";
      tlp_LocalDeviceCV10Portnumber.RowCount = 2;
      tlp_LocalDeviceCV10Portnumber.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_LocalDeviceCV10Portnumber.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_LocalDeviceCV10Portnumber.Size = new System.Drawing.Size(341, 56);
      tlp_LocalDeviceCV10Portnumber.TabIndex = 1;
      // 
      // l_LocalDeviceCV10PortnumberNote
      // 
      l_LocalDeviceCV10PortnumberNote.AutoSize = true;
      tlp_LocalDeviceCV10Portnumber.SetColumnSpan(l_LocalDeviceCV10PortnumberNote, 3);
      l_LocalDeviceCV10PortnumberNote.Location = new System.Drawing.Point(0, 0);
      l_LocalDeviceCV10PortnumberNote.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
      l_LocalDeviceCV10PortnumberNote.Name = "l_LocalDeviceCV10PortnumberNote";
      l_LocalDeviceCV10PortnumberNote.Size = new System.Drawing.Size(341, 26);
      l_LocalDeviceCV10PortnumberNote.TabIndex = 0;
      l_LocalDeviceCV10PortnumberNote.Text = "Angiv den COM-port der skal anvendes ved polling af lokale k-punkter,\r\n" +
                                             "dvs. den port hvortil RS232 - RS485 konverteren er forbundet.";
      // 
      // l_LocalDeviceCV10Portnumber
      // 
      l_LocalDeviceCV10Portnumber.AutoSize = true;
      l_LocalDeviceCV10Portnumber.Location = new System.Drawing.Point(0, 39);
      l_LocalDeviceCV10Portnumber.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_LocalDeviceCV10Portnumber.Name = "l_LocalDeviceCV10Portnumber";
      l_LocalDeviceCV10Portnumber.Size = new System.Drawing.Size(55, 13);
      l_LocalDeviceCV10Portnumber.TabIndex = 1;
      l_LocalDeviceCV10Portnumber.Text = "COM-port:";
      // 
      // nud_LocalDeviceCV10Portnumber
      // 
      nud_LocalDeviceCV10Portnumber.Location = new System.Drawing.Point(100, 36);
      nud_LocalDeviceCV10Portnumber.Margin = new System.Windows.Forms.Padding(0);
      nud_LocalDeviceCV10Portnumber.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
      nud_LocalDeviceCV10Portnumber.Name = "nud_LocalDeviceCV10Portnumber";
      nud_LocalDeviceCV10Portnumber.Size = new System.Drawing.Size(39, 20);
      nud_LocalDeviceCV10Portnumber.TabIndex = 2;
      nud_LocalDeviceCV10Portnumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      nud_LocalDeviceCV10Portnumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // l_LocalDeviceCV10PortnumberDefault
      // 
      l_LocalDeviceCV10PortnumberDefault.AutoSize = true;
      l_LocalDeviceCV10PortnumberDefault.Location = new System.Drawing.Point(144, 39);
      l_LocalDeviceCV10PortnumberDefault.Margin = new System.Windows.Forms.Padding(5, 3, 0, 0);
      l_LocalDeviceCV10PortnumberDefault.Name = "l_LocalDeviceCV10PortnumberDefault";
      l_LocalDeviceCV10PortnumberDefault.Size = new System.Drawing.Size(51, 13);
      l_LocalDeviceCV10PortnumberDefault.TabIndex = 3;
      l_LocalDeviceCV10PortnumberDefault.Text = "0 = ingen";
      l_LocalDeviceCV10PortnumberDefault.Visible = false;
      // 
      // tlp_LocalDeviceCV12Idnumber
      // 
      tlp_LocalDeviceCV12Idnumber.AutoSize = true;
      tlp_LocalDeviceCV12Idnumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_LocalDeviceCV12Idnumber.ColumnCount = 3;
      tlp_LocalDeviceCV12Idnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      tlp_LocalDeviceCV12Idnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_LocalDeviceCV12Idnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_LocalDeviceCV12Idnumber.Controls.Add(l_LocalDeviceCV12IdnumberNote, 0, 0);
      tlp_LocalDeviceCV12Idnumber.Controls.Add(l_LocalDeviceCV12Idnumber, 0, 1);
      tlp_LocalDeviceCV12Idnumber.Controls.Add(nud_LocalDeviceCV12Idnumber, 1, 1);
      tlp_LocalDeviceCV12Idnumber.Controls.Add(l_LocalDeviceCV12IdnumberDefault, 2, 1);
      tlp_LocalDeviceCV12Idnumber.Location = new System.Drawing.Point(27, 112);
      tlp_LocalDeviceCV12Idnumber.Margin = new System.Windows.Forms.Padding(27, 0, 0, 0);
      tlp_LocalDeviceCV12Idnumber.Name = "tlp_LocalDeviceCV12Idnumber";
      tlp_LocalDeviceCV12Idnumber.RowCount = 2;
      tlp_LocalDeviceCV12Idnumber.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_LocalDeviceCV12Idnumber.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_LocalDeviceCV12Idnumber.Size = new System.Drawing.Size(370, 69);
      tlp_LocalDeviceCV12Idnumber.TabIndex = 2;
      // 
      // l_LocalDeviceCV12IdnumberNote
      // 
      l_LocalDeviceCV12IdnumberNote.AutoSize = true;
      tlp_LocalDeviceCV12Idnumber.SetColumnSpan(l_LocalDeviceCV12IdnumberNote, 3);
      l_LocalDeviceCV12IdnumberNote.Location = new System.Drawing.Point(0, 0);
      l_LocalDeviceCV12IdnumberNote.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
      l_LocalDeviceCV12IdnumberNote.Name = "l_LocalDeviceCV12IdnumberNote";
      l_LocalDeviceCV12IdnumberNote.Size = new System.Drawing.Size(370, 39);
      l_LocalDeviceCV12IdnumberNote.TabIndex = 0;
      l_LocalDeviceCV12IdnumberNote.Text = resources.GetString("l_LocalDeviceCV12IdnumberNote.Text");
      // 
      // l_LocalDeviceCV12Idnumber
      // 
      l_LocalDeviceCV12Idnumber.AutoSize = true;
      l_LocalDeviceCV12Idnumber.Location = new System.Drawing.Point(0, 52);
      l_LocalDeviceCV12Idnumber.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_LocalDeviceCV12Idnumber.Name = "l_LocalDeviceCV12Idnumber";
      l_LocalDeviceCV12Idnumber.Size = new System.Drawing.Size(50, 13);
      l_LocalDeviceCV12Idnumber.TabIndex = 1;
      l_LocalDeviceCV12Idnumber.Text = "CV12-ID:";
      // 
      // nud_LocalDeviceCV12Idnumber
      // 
      nud_LocalDeviceCV12Idnumber.Location = new System.Drawing.Point(100, 49);
      nud_LocalDeviceCV12Idnumber.Margin = new System.Windows.Forms.Padding(0);
      nud_LocalDeviceCV12Idnumber.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
      nud_LocalDeviceCV12Idnumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      nud_LocalDeviceCV12Idnumber.Name = "nud_LocalDeviceCV12Idnumber";
      nud_LocalDeviceCV12Idnumber.Size = new System.Drawing.Size(39, 20);
      nud_LocalDeviceCV12Idnumber.TabIndex = 2;
      nud_LocalDeviceCV12Idnumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      nud_LocalDeviceCV12Idnumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // l_LocalDeviceCV12IdnumberDefault
      // 
      l_LocalDeviceCV12IdnumberDefault.AutoSize = true;
      l_LocalDeviceCV12IdnumberDefault.Location = new System.Drawing.Point(144, 52);
      l_LocalDeviceCV12IdnumberDefault.Margin = new System.Windows.Forms.Padding(5, 3, 0, 0);
      l_LocalDeviceCV12IdnumberDefault.Name = "l_LocalDeviceCV12IdnumberDefault";
      l_LocalDeviceCV12IdnumberDefault.Size = new System.Drawing.Size(59, 13);
      l_LocalDeviceCV12IdnumberDefault.TabIndex = 3;
      l_LocalDeviceCV12IdnumberDefault.Text = "Default = 1";
      // 
      // tlp_Modem
      // 
      tlp_Modem.AutoSize = true;
      tlp_Modem.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_Modem.ColumnCount = 1;
      tlp_Modem.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_Modem.Controls.Add(gb_ModemDevice, 0, 0);
      tlp_Modem.Controls.Add(gb_ModemDeviceRemote, 0, 1);
      tlp_Modem.Controls.Add(gb_ModemPolling, 0, 2);
      tlp_Modem.Dock = System.Windows.Forms.DockStyle.Fill;
      tlp_Modem.Location = new System.Drawing.Point(451, 0);
      tlp_Modem.Margin = new System.Windows.Forms.Padding(0);
      tlp_Modem.Name = "tlp_Modem";
      tlp_Modem.RowCount = 3;
      tlp_Modem.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_Modem.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_Modem.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_Modem.Size = new System.Drawing.Size(451, 717);
      tlp_Modem.TabIndex = 0;
      // 
      // gb_ModemDevice
      // 
      gb_ModemDevice.AutoSize = true;
      gb_ModemDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      gb_ModemDevice.Controls.Add(tlp_ModemDevice);
      gb_ModemDevice.Location = new System.Drawing.Point(3, 3);
      gb_ModemDevice.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
      gb_ModemDevice.MinimumSize = new System.Drawing.Size(445, 0);
      gb_ModemDevice.Name = "gb_ModemDevice";
      gb_ModemDevice.Size = new System.Drawing.Size(445, 382);
      gb_ModemDevice.TabIndex = 0;
      gb_ModemDevice.TabStop = false;
      gb_ModemDevice.Text = "Opkaldsmodem";
      // 
      // tlp_ModemDevice
      // 
      tlp_ModemDevice.AutoSize = true;
      tlp_ModemDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_ModemDevice.ColumnCount = 1;
      tlp_ModemDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tlp_ModemDevice.Controls.Add(tlp_ModemDeviceSelection, 0, 0);
      tlp_ModemDevice.Controls.Add(tlp_ModemDeviceCV61Portnumber, 0, 1);
      tlp_ModemDevice.Controls.Add(tlp_ModemDeviceCV17Idnumber, 0, 2);
      tlp_ModemDevice.Controls.Add(tlp_ModemDeviceCV17Ipaddress, 0, 3);
      tlp_ModemDevice.Controls.Add(tlp_ModemDeviceCV17Accesscode, 0, 4);
      tlp_ModemDevice.Location = new System.Drawing.Point(0, 20);
      tlp_ModemDevice.Margin = new System.Windows.Forms.Padding(0);
      tlp_ModemDevice.Name = "tlp_ModemDevice";
      tlp_ModemDevice.RowCount = 5;
      tlp_ModemDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDevice.Size = new System.Drawing.Size(442, 346);
      tlp_ModemDevice.TabIndex = 0;
      // 
      // tlp_ModemDeviceSelection
      // 
      tlp_ModemDeviceSelection.AutoSize = true;
      tlp_ModemDeviceSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_ModemDeviceSelection.ColumnCount = 1;
      tlp_ModemDeviceSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tlp_ModemDeviceSelection.Controls.Add(rb_ModemDeviceCV61, 0, 0);
      tlp_ModemDeviceSelection.Controls.Add(rb_ModemDeviceCV17, 0, 1);
      tlp_ModemDeviceSelection.Location = new System.Drawing.Point(7, 0);
      tlp_ModemDeviceSelection.Margin = new System.Windows.Forms.Padding(7, 0, 0, 10);
      tlp_ModemDeviceSelection.Name = "tlp_ModemDeviceSelection";
      tlp_ModemDeviceSelection.RowCount = 2;
      tlp_ModemDeviceSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceSelection.Size = new System.Drawing.Size(170, 46);
      tlp_ModemDeviceSelection.TabIndex = 0;
      // 
      // rb_ModemDeviceCV61
      // 
      rb_ModemDeviceCV61.AutoSize = true;
      rb_ModemDeviceCV61.Checked = true;
      rb_ModemDeviceCV61.Location = new System.Drawing.Point(3, 3);
      rb_ModemDeviceCV61.Name = "rb_ModemDeviceCV61";
      rb_ModemDeviceCV61.Size = new System.Drawing.Size(70, 17);
      rb_ModemDeviceCV61.TabIndex = 0;
      rb_ModemDeviceCV61.TabStop = true;
      rb_ModemDeviceCV61.Text = "&COM-port";
      rb_ModemDeviceCV61.UseVisualStyleBackColor = true;
      rb_ModemDeviceCV61.CheckedChanged += OnModemDeviceTypeChanged;
      // 
      // rb_ModemDeviceCV17
      // 
      rb_ModemDeviceCV17.AutoSize = true;
      rb_ModemDeviceCV17.Location = new System.Drawing.Point(3, 26);
      rb_ModemDeviceCV17.Name = "rb_ModemDeviceCV17";
      rb_ModemDeviceCV17.Size = new System.Drawing.Size(164, 17);
      rb_ModemDeviceCV17.TabIndex = 1;
      rb_ModemDeviceCV17.Text = "IP til &GSM modem, type CV17";
      rb_ModemDeviceCV17.UseVisualStyleBackColor = true;
      rb_ModemDeviceCV17.CheckedChanged += OnModemDeviceTypeChanged;
      // 
      // tlp_ModemDeviceCV61Portnumber
      // 
      tlp_ModemDeviceCV61Portnumber.AutoSize = true;
      tlp_ModemDeviceCV61Portnumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_ModemDeviceCV61Portnumber.ColumnCount = 3;
      tlp_ModemDeviceCV61Portnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      tlp_ModemDeviceCV61Portnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemDeviceCV61Portnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemDeviceCV61Portnumber.Controls.Add(l_ModemDeviceCV61PortnumberNote, 0, 0);
      tlp_ModemDeviceCV61Portnumber.Controls.Add(l_ModemDeviceCV61Portnumber, 0, 1);
      tlp_ModemDeviceCV61Portnumber.Controls.Add(nud_ModemDeviceCV61Portnumber, 1, 1);
      tlp_ModemDeviceCV61Portnumber.Controls.Add(l_ModemDeviceCV61PortnumberDefault, 2, 1);
      tlp_ModemDeviceCV61Portnumber.Location = new System.Drawing.Point(27, 56);
      tlp_ModemDeviceCV61Portnumber.Margin = new System.Windows.Forms.Padding(27, 0, 0, 0);
      tlp_ModemDeviceCV61Portnumber.Name = "tlp_ModemDeviceCV61Portnumber";
      tlp_ModemDeviceCV61Portnumber.RowCount = 2;
      tlp_ModemDeviceCV61Portnumber.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceCV61Portnumber.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceCV61Portnumber.Size = new System.Drawing.Size(375, 56);
      tlp_ModemDeviceCV61Portnumber.TabIndex = 1;
      // 
      // l_ModemDeviceCV61PortnumberNote
      // 
      l_ModemDeviceCV61PortnumberNote.AutoSize = true;
      tlp_ModemDeviceCV61Portnumber.SetColumnSpan(l_ModemDeviceCV61PortnumberNote, 3);
      l_ModemDeviceCV61PortnumberNote.Location = new System.Drawing.Point(0, 0);
      l_ModemDeviceCV61PortnumberNote.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
      l_ModemDeviceCV61PortnumberNote.Name = "l_ModemDeviceCV61PortnumberNote";
      l_ModemDeviceCV61PortnumberNote.Size = new System.Drawing.Size(375, 26);
      l_ModemDeviceCV61PortnumberNote.TabIndex = 0;
      l_ModemDeviceCV61PortnumberNote.Text = "Angiv den COM-port der skal polle lokaliteten.\r\n" +
                                             "Modemopsætningen er fælles for alle lokaliteter, der benytter denne COM-port.";
      // 
      // l_ModemDeviceCV61Portnumber
      // 
      l_ModemDeviceCV61Portnumber.AutoSize = true;
      l_ModemDeviceCV61Portnumber.Location = new System.Drawing.Point(0, 39);
      l_ModemDeviceCV61Portnumber.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_ModemDeviceCV61Portnumber.Name = "l_ModemDeviceCV61Portnumber";
      l_ModemDeviceCV61Portnumber.Size = new System.Drawing.Size(55, 13);
      l_ModemDeviceCV61Portnumber.TabIndex = 1;
      l_ModemDeviceCV61Portnumber.Text = "COM-port:";
      // 
      // nud_ModemDeviceCV61Portnumber
      // 
      nud_ModemDeviceCV61Portnumber.Location = new System.Drawing.Point(100, 36);
      nud_ModemDeviceCV61Portnumber.Margin = new System.Windows.Forms.Padding(0);
      nud_ModemDeviceCV61Portnumber.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
      nud_ModemDeviceCV61Portnumber.Name = "nud_ModemDeviceCV61Portnumber";
      nud_ModemDeviceCV61Portnumber.Size = new System.Drawing.Size(39, 20);
      nud_ModemDeviceCV61Portnumber.TabIndex = 2;
      nud_ModemDeviceCV61Portnumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      nud_ModemDeviceCV61Portnumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // l_ModemDeviceCV61PortnumberDefault
      // 
      l_ModemDeviceCV61PortnumberDefault.AutoSize = true;
      l_ModemDeviceCV61PortnumberDefault.Location = new System.Drawing.Point(144, 39);
      l_ModemDeviceCV61PortnumberDefault.Margin = new System.Windows.Forms.Padding(5, 3, 0, 0);
      l_ModemDeviceCV61PortnumberDefault.Name = "l_ModemDeviceCV61PortnumberDefault";
      l_ModemDeviceCV61PortnumberDefault.Size = new System.Drawing.Size(51, 13);
      l_ModemDeviceCV61PortnumberDefault.TabIndex = 3;
      l_ModemDeviceCV61PortnumberDefault.Text = "0 = ingen";
      l_ModemDeviceCV61PortnumberDefault.Visible = false;
      // 
      // tlp_ModemDeviceCV17Idnumber
      // 
      tlp_ModemDeviceCV17Idnumber.AutoSize = true;
      tlp_ModemDeviceCV17Idnumber.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_ModemDeviceCV17Idnumber.ColumnCount = 3;
      tlp_ModemDeviceCV17Idnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      tlp_ModemDeviceCV17Idnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemDeviceCV17Idnumber.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemDeviceCV17Idnumber.Controls.Add(l_ModemDeviceCV17IdnumberNote, 0, 0);
      tlp_ModemDeviceCV17Idnumber.Controls.Add(l_ModemDeviceCV17Idnumber, 0, 1);
      tlp_ModemDeviceCV17Idnumber.Controls.Add(nud_ModemDeviceCV17Idnumber, 1, 1);
      tlp_ModemDeviceCV17Idnumber.Controls.Add(l_ModemDeviceCV17IdnumberDefault, 2, 1);
      tlp_ModemDeviceCV17Idnumber.Location = new System.Drawing.Point(27, 112);
      tlp_ModemDeviceCV17Idnumber.Margin = new System.Windows.Forms.Padding(27, 0, 0, 20);
      tlp_ModemDeviceCV17Idnumber.Name = "tlp_ModemDeviceCV17Idnumber";
      tlp_ModemDeviceCV17Idnumber.RowCount = 2;
      tlp_ModemDeviceCV17Idnumber.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceCV17Idnumber.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceCV17Idnumber.Size = new System.Drawing.Size(347, 56);
      tlp_ModemDeviceCV17Idnumber.TabIndex = 2;
      // 
      // l_ModemDeviceCV17IdnumberNote
      // 
      l_ModemDeviceCV17IdnumberNote.AutoSize = true;
      tlp_ModemDeviceCV17Idnumber.SetColumnSpan(l_ModemDeviceCV17IdnumberNote, 3);
      l_ModemDeviceCV17IdnumberNote.Location = new System.Drawing.Point(0, 0);
      l_ModemDeviceCV17IdnumberNote.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
      l_ModemDeviceCV17IdnumberNote.Name = "l_ModemDeviceCV17IdnumberNote";
      l_ModemDeviceCV17IdnumberNote.Size = new System.Drawing.Size(347, 26);
      l_ModemDeviceCV17IdnumberNote.TabIndex = 0;
      l_ModemDeviceCV17IdnumberNote.Text = "Vælg det CV17 ID der skal varetage pollingen af lokaliteten.\r\nModemopsætningen e" +
                                           "r fælles for alle de lokaliteter der benytter dette ID.";
      // 
      // l_ModemDeviceCV17Idnumber
      // 
      l_ModemDeviceCV17Idnumber.AutoSize = true;
      l_ModemDeviceCV17Idnumber.Location = new System.Drawing.Point(0, 39);
      l_ModemDeviceCV17Idnumber.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_ModemDeviceCV17Idnumber.Name = "l_ModemDeviceCV17Idnumber";
      l_ModemDeviceCV17Idnumber.Size = new System.Drawing.Size(50, 13);
      l_ModemDeviceCV17Idnumber.TabIndex = 1;
      l_ModemDeviceCV17Idnumber.Text = "CV17-ID:";
      // 
      // nud_ModemDeviceCV17Idnumber
      // 
      nud_ModemDeviceCV17Idnumber.Location = new System.Drawing.Point(100, 36);
      nud_ModemDeviceCV17Idnumber.Margin = new System.Windows.Forms.Padding(0);
      nud_ModemDeviceCV17Idnumber.Maximum = new decimal(new int[] { 4, 0, 0, 0 });
      nud_ModemDeviceCV17Idnumber.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      nud_ModemDeviceCV17Idnumber.Name = "nud_ModemDeviceCV17Idnumber";
      nud_ModemDeviceCV17Idnumber.Size = new System.Drawing.Size(39, 20);
      nud_ModemDeviceCV17Idnumber.TabIndex = 2;
      nud_ModemDeviceCV17Idnumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      nud_ModemDeviceCV17Idnumber.Value = new decimal(new int[] { 1, 0, 0, 0 });
      // 
      // l_ModemDeviceCV17IdnumberDefault
      // 
      l_ModemDeviceCV17IdnumberDefault.AutoSize = true;
      l_ModemDeviceCV17IdnumberDefault.Location = new System.Drawing.Point(144, 39);
      l_ModemDeviceCV17IdnumberDefault.Margin = new System.Windows.Forms.Padding(5, 3, 0, 0);
      l_ModemDeviceCV17IdnumberDefault.Name = "l_ModemDeviceCV17IdnumberDefault";
      l_ModemDeviceCV17IdnumberDefault.Size = new System.Drawing.Size(59, 13);
      l_ModemDeviceCV17IdnumberDefault.TabIndex = 3;
      l_ModemDeviceCV17IdnumberDefault.Text = "Default = 1";
      // 
      // tlp_ModemDeviceCV17Ipaddress
      // 
      tlp_ModemDeviceCV17Ipaddress.AutoSize = true;
      tlp_ModemDeviceCV17Ipaddress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_ModemDeviceCV17Ipaddress.ColumnCount = 5;
      tlp_ModemDeviceCV17Ipaddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemDeviceCV17Ipaddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemDeviceCV17Ipaddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemDeviceCV17Ipaddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemDeviceCV17Ipaddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemDeviceCV17Ipaddress.Controls.Add(l_ModemDeviceCV17Iphostname, 0, 0);
      tlp_ModemDeviceCV17Ipaddress.Controls.Add(tb_ModemDeviceCV17Iphostname, 1, 0);
      tlp_ModemDeviceCV17Ipaddress.Controls.Add(l_ModemDeviceCV17Ipport, 2, 0);
      tlp_ModemDeviceCV17Ipaddress.Controls.Add(tb_ModemDeviceCV17Ipport, 3, 0);
      tlp_ModemDeviceCV17Ipaddress.Controls.Add(l_ModemDeviceCV17IpportDefault, 4, 0);
      tlp_ModemDeviceCV17Ipaddress.Controls.Add(l_ModemDeviceCV17IphostnameNote, 0, 1);
      tlp_ModemDeviceCV17Ipaddress.Location = new System.Drawing.Point(27, 188);
      tlp_ModemDeviceCV17Ipaddress.Margin = new System.Windows.Forms.Padding(27, 0, 0, 20);
      tlp_ModemDeviceCV17Ipaddress.Name = "tlp_ModemDeviceCV17Ipaddress";
      tlp_ModemDeviceCV17Ipaddress.RowCount = 2;
      tlp_ModemDeviceCV17Ipaddress.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceCV17Ipaddress.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceCV17Ipaddress.Size = new System.Drawing.Size(415, 43);
      tlp_ModemDeviceCV17Ipaddress.TabIndex = 3;
      // 
      // l_ModemDeviceCV17Iphostname
      // 
      l_ModemDeviceCV17Iphostname.AutoSize = true;
      l_ModemDeviceCV17Iphostname.Location = new System.Drawing.Point(0, 3);
      l_ModemDeviceCV17Iphostname.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_ModemDeviceCV17Iphostname.Name = "l_ModemDeviceCV17Iphostname";
      l_ModemDeviceCV17Iphostname.Size = new System.Drawing.Size(56, 13);
      l_ModemDeviceCV17Iphostname.TabIndex = 0;
      l_ModemDeviceCV17Iphostname.Text = "Hostnavn:";
      // 
      // tb_ModemDeviceCV17Iphostname
      // 
      tb_ModemDeviceCV17Iphostname.Location = new System.Drawing.Point(56, 0);
      tb_ModemDeviceCV17Iphostname.Margin = new System.Windows.Forms.Padding(0);
      tb_ModemDeviceCV17Iphostname.Name = "tb_ModemDeviceCV17Iphostname";
      tb_ModemDeviceCV17Iphostname.Size = new System.Drawing.Size(188, 20);
      tb_ModemDeviceCV17Iphostname.TabIndex = 1;
      // 
      // l_ModemDeviceCV17Ipport
      // 
      l_ModemDeviceCV17Ipport.AutoSize = true;
      l_ModemDeviceCV17Ipport.Location = new System.Drawing.Point(249, 3);
      l_ModemDeviceCV17Ipport.Margin = new System.Windows.Forms.Padding(5, 3, 0, 0);
      l_ModemDeviceCV17Ipport.Name = "l_ModemDeviceCV17Ipport";
      l_ModemDeviceCV17Ipport.Size = new System.Drawing.Size(41, 13);
      l_ModemDeviceCV17Ipport.TabIndex = 2;
      l_ModemDeviceCV17Ipport.Text = "IP-port:";
      // 
      // tb_ModemDeviceCV17Ipport
      // 
      tb_ModemDeviceCV17Ipport.Location = new System.Drawing.Point(290, 0);
      tb_ModemDeviceCV17Ipport.Margin = new System.Windows.Forms.Padding(0);
      tb_ModemDeviceCV17Ipport.MaxLength = 5;
      tb_ModemDeviceCV17Ipport.Name = "tb_ModemDeviceCV17Ipport";
      tb_ModemDeviceCV17Ipport.Size = new System.Drawing.Size(43, 20);
      tb_ModemDeviceCV17Ipport.TabIndex = 3;
      tb_ModemDeviceCV17Ipport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // l_ModemDeviceCV17IpportDefault
      // 
      l_ModemDeviceCV17IpportDefault.AutoSize = true;
      l_ModemDeviceCV17IpportDefault.Location = new System.Drawing.Point(338, 3);
      l_ModemDeviceCV17IpportDefault.Margin = new System.Windows.Forms.Padding(5, 3, 0, 0);
      l_ModemDeviceCV17IpportDefault.Name = "l_ModemDeviceCV17IpportDefault";
      l_ModemDeviceCV17IpportDefault.Size = new System.Drawing.Size(77, 13);
      l_ModemDeviceCV17IpportDefault.TabIndex = 4;
      l_ModemDeviceCV17IpportDefault.Text = "Default = 7211";
      // 
      // l_ModemDeviceCV17IphostnameNote
      // 
      l_ModemDeviceCV17IphostnameNote.AutoSize = true;
      tlp_ModemDeviceCV17Ipaddress.SetColumnSpan(l_ModemDeviceCV17IphostnameNote, 5);
      l_ModemDeviceCV17IphostnameNote.Location = new System.Drawing.Point(0, 30);
      l_ModemDeviceCV17IphostnameNote.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
      l_ModemDeviceCV17IphostnameNote.Name = "l_ModemDeviceCV17IphostnameNote";
      l_ModemDeviceCV17IphostnameNote.Size = new System.Drawing.Size(211, 13);
      l_ModemDeviceCV17IphostnameNote.TabIndex = 5;
      l_ModemDeviceCV17IphostnameNote.Text = "Angiv hostnavn eller IP-adresse (\"n.n.n.n\").\r\n";
      // 
      // tlp_ModemDeviceCV17Accesscode
      // 
      tlp_ModemDeviceCV17Accesscode.AutoSize = true;
      tlp_ModemDeviceCV17Accesscode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_ModemDeviceCV17Accesscode.ColumnCount = 2;
      tlp_ModemDeviceCV17Accesscode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      tlp_ModemDeviceCV17Accesscode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemDeviceCV17Accesscode.Controls.Add(l_ModemDeviceCV17Accesscode, 0, 0);
      tlp_ModemDeviceCV17Accesscode.Controls.Add(tb_ModemDeviceCV17Accesscode, 1, 0);
      tlp_ModemDeviceCV17Accesscode.Controls.Add(l_ModemDeviceCV17AccesscodeNote, 0, 1);
      tlp_ModemDeviceCV17Accesscode.Location = new System.Drawing.Point(27, 251);
      tlp_ModemDeviceCV17Accesscode.Margin = new System.Windows.Forms.Padding(27, 0, 0, 0);
      tlp_ModemDeviceCV17Accesscode.Name = "tlp_ModemDeviceCV17Accesscode";
      tlp_ModemDeviceCV17Accesscode.RowCount = 2;
      tlp_ModemDeviceCV17Accesscode.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceCV17Accesscode.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceCV17Accesscode.Size = new System.Drawing.Size(384, 95);
      tlp_ModemDeviceCV17Accesscode.TabIndex = 4;
      // 
      // l_ModemDeviceCV17Accesscode
      // 
      l_ModemDeviceCV17Accesscode.AutoSize = true;
      l_ModemDeviceCV17Accesscode.Location = new System.Drawing.Point(0, 3);
      l_ModemDeviceCV17Accesscode.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_ModemDeviceCV17Accesscode.Name = "l_ModemDeviceCV17Accesscode";
      l_ModemDeviceCV17Accesscode.Size = new System.Drawing.Size(76, 13);
      l_ModemDeviceCV17Accesscode.TabIndex = 0;
      l_ModemDeviceCV17Accesscode.Text = "Adgangskode:";
      // 
      // tb_ModemDeviceCV17Accesscode
      // 
      tb_ModemDeviceCV17Accesscode.Location = new System.Drawing.Point(100, 0);
      tb_ModemDeviceCV17Accesscode.Margin = new System.Windows.Forms.Padding(0);
      tb_ModemDeviceCV17Accesscode.MaxLength = 16;
      tb_ModemDeviceCV17Accesscode.Name = "tb_ModemDeviceCV17Accesscode";
      tb_ModemDeviceCV17Accesscode.Size = new System.Drawing.Size(197, 20);
      tb_ModemDeviceCV17Accesscode.TabIndex = 1;
      // 
      // l_ModemDeviceCV17AccesscodeNote
      // 
      l_ModemDeviceCV17AccesscodeNote.AutoSize = true;
      tlp_ModemDeviceCV17Accesscode.SetColumnSpan(l_ModemDeviceCV17AccesscodeNote, 2);
      l_ModemDeviceCV17AccesscodeNote.Location = new System.Drawing.Point(0, 30);
      l_ModemDeviceCV17AccesscodeNote.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
      l_ModemDeviceCV17AccesscodeNote.Name = "l_ModemDeviceCV17AccesscodeNote";
      l_ModemDeviceCV17AccesscodeNote.Size = new System.Drawing.Size(384, 65);
      l_ModemDeviceCV17AccesscodeNote.TabIndex = 2;
      l_ModemDeviceCV17AccesscodeNote.Text = resources.GetString("l_ModemDeviceCV17AccesscodeNote.Text");
      // 
      // gb_ModemDeviceRemote
      // 
      gb_ModemDeviceRemote.AutoSize = true;
      gb_ModemDeviceRemote.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      gb_ModemDeviceRemote.Controls.Add(tlp_ModemDeviceRemote);
      gb_ModemDeviceRemote.Location = new System.Drawing.Point(3, 398);
      gb_ModemDeviceRemote.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
      gb_ModemDeviceRemote.MinimumSize = new System.Drawing.Size(445, 0);
      gb_ModemDeviceRemote.Name = "gb_ModemDeviceRemote";
      gb_ModemDeviceRemote.Size = new System.Drawing.Size(445, 155);
      gb_ModemDeviceRemote.TabIndex = 1;
      gb_ModemDeviceRemote.TabStop = false;
      gb_ModemDeviceRemote.Text = "Fjernmodem";
      // 
      // tlp_ModemDeviceRemote
      // 
      tlp_ModemDeviceRemote.AutoSize = true;
      tlp_ModemDeviceRemote.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_ModemDeviceRemote.ColumnCount = 2;
      tlp_ModemDeviceRemote.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      tlp_ModemDeviceRemote.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemDeviceRemote.Controls.Add(l_ModemDeviceRemoteDialnumber, 0, 0);
      tlp_ModemDeviceRemote.Controls.Add(tb_ModemDeviceRemoteDialnumber, 1, 0);
      tlp_ModemDeviceRemote.Controls.Add(l_ModemDeviceRemoteDialnumberNote, 0, 1);
      tlp_ModemDeviceRemote.Controls.Add(l_ModemDeviceRemoteAccesscode, 0, 2);
      tlp_ModemDeviceRemote.Controls.Add(tb_ModemDeviceRemoteAccesscode, 1, 2);
      tlp_ModemDeviceRemote.Controls.Add(l_ModemDeviceRemoteAccesscodeNote, 0, 3);
      tlp_ModemDeviceRemote.Location = new System.Drawing.Point(27, 20);
      tlp_ModemDeviceRemote.Margin = new System.Windows.Forms.Padding(0);
      tlp_ModemDeviceRemote.Name = "tlp_ModemDeviceRemote";
      tlp_ModemDeviceRemote.RowCount = 4;
      tlp_ModemDeviceRemote.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceRemote.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceRemote.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceRemote.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemDeviceRemote.Size = new System.Drawing.Size(401, 119);
      tlp_ModemDeviceRemote.TabIndex = 0;
      // 
      // l_ModemDeviceRemoteDialnumber
      // 
      l_ModemDeviceRemoteDialnumber.AutoSize = true;
      l_ModemDeviceRemoteDialnumber.Location = new System.Drawing.Point(0, 3);
      l_ModemDeviceRemoteDialnumber.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_ModemDeviceRemoteDialnumber.Name = "l_ModemDeviceRemoteDialnumber";
      l_ModemDeviceRemoteDialnumber.Size = new System.Drawing.Size(83, 13);
      l_ModemDeviceRemoteDialnumber.TabIndex = 0;
      l_ModemDeviceRemoteDialnumber.Text = "Telefonnummer:";
      // 
      // tb_ModemDeviceRemoteDialnumber
      // 
      tb_ModemDeviceRemoteDialnumber.Location = new System.Drawing.Point(100, 0);
      tb_ModemDeviceRemoteDialnumber.Margin = new System.Windows.Forms.Padding(0);
      tb_ModemDeviceRemoteDialnumber.Name = "tb_ModemDeviceRemoteDialnumber";
      tb_ModemDeviceRemoteDialnumber.Size = new System.Drawing.Size(197, 20);
      tb_ModemDeviceRemoteDialnumber.TabIndex = 1;
      // 
      // l_ModemDeviceRemoteDialnumberNote
      // 
      l_ModemDeviceRemoteDialnumberNote.AutoSize = true;
      tlp_ModemDeviceRemote.SetColumnSpan(l_ModemDeviceRemoteDialnumberNote, 2);
      l_ModemDeviceRemoteDialnumberNote.Location = new System.Drawing.Point(0, 30);
      l_ModemDeviceRemoteDialnumberNote.Margin = new System.Windows.Forms.Padding(0, 10, 0, 20);
      l_ModemDeviceRemoteDialnumberNote.Name = "l_ModemDeviceRemoteDialnumberNote";
      l_ModemDeviceRemoteDialnumberNote.Size = new System.Drawing.Size(401, 26);
      l_ModemDeviceRemoteDialnumberNote.TabIndex = 2;
      l_ModemDeviceRemoteDialnumberNote.Text = "I telefonnummeret kan angives 'w' for at vente på ny klartone og ',' (komma) for e" +
                                               "n 2\r\nsek. pause.\r\n";
      // 
      // l_ModemDeviceRemoteAccesscode
      // 
      l_ModemDeviceRemoteAccesscode.AutoSize = true;
      l_ModemDeviceRemoteAccesscode.Location = new System.Drawing.Point(0, 79);
      l_ModemDeviceRemoteAccesscode.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_ModemDeviceRemoteAccesscode.Name = "l_ModemDeviceRemoteAccesscode";
      l_ModemDeviceRemoteAccesscode.Size = new System.Drawing.Size(76, 13);
      l_ModemDeviceRemoteAccesscode.TabIndex = 3;
      l_ModemDeviceRemoteAccesscode.Text = "Adgangskode:";
      // 
      // tb_ModemDeviceRemoteAccesscode
      // 
      tb_ModemDeviceRemoteAccesscode.Location = new System.Drawing.Point(100, 76);
      tb_ModemDeviceRemoteAccesscode.Margin = new System.Windows.Forms.Padding(0);
      tb_ModemDeviceRemoteAccesscode.MaxLength = 16;
      tb_ModemDeviceRemoteAccesscode.Name = "tb_ModemDeviceRemoteAccesscode";
      tb_ModemDeviceRemoteAccesscode.Size = new System.Drawing.Size(197, 20);
      tb_ModemDeviceRemoteAccesscode.TabIndex = 4;
      // 
      // l_ModemDeviceRemoteAccesscodeNote
      // 
      l_ModemDeviceRemoteAccesscodeNote.AutoSize = true;
      tlp_ModemDeviceRemote.SetColumnSpan(l_ModemDeviceRemoteAccesscodeNote, 2);
      l_ModemDeviceRemoteAccesscodeNote.Location = new System.Drawing.Point(0, 106);
      l_ModemDeviceRemoteAccesscodeNote.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
      l_ModemDeviceRemoteAccesscodeNote.Name = "l_ModemDeviceRemoteAccesscodeNote";
      l_ModemDeviceRemoteAccesscodeNote.Size = new System.Drawing.Size(362, 13);
      l_ModemDeviceRemoteAccesscodeNote.TabIndex = 5;
      l_ModemDeviceRemoteAccesscodeNote.Text = "Angiv den adgangskode som modemet på lokaliteten evt. er beskyttet med.";
      // 
      // gb_ModemPolling
      // 
      gb_ModemPolling.AutoSize = true;
      gb_ModemPolling.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      gb_ModemPolling.Controls.Add(tlp_ModemPolling);
      gb_ModemPolling.Location = new System.Drawing.Point(3, 566);
      gb_ModemPolling.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
      gb_ModemPolling.MinimumSize = new System.Drawing.Size(445, 0);
      gb_ModemPolling.Name = "gb_ModemPolling";
      gb_ModemPolling.Size = new System.Drawing.Size(445, 141);
      gb_ModemPolling.TabIndex = 2;
      gb_ModemPolling.TabStop = false;
      gb_ModemPolling.Text = "Tidsbestemt polling";
      // 
      // tlp_ModemPolling
      // 
      tlp_ModemPolling.AutoSize = true;
      tlp_ModemPolling.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_ModemPolling.ColumnCount = 6;
      tlp_ModemPolling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemPolling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemPolling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemPolling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemPolling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemPolling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_ModemPolling.Controls.Add(l_ModemPollingTimeLimited, 0, 0);
      tlp_ModemPolling.Controls.Add(l_ModemPollingTimeLimitedFrom, 1, 0);
      tlp_ModemPolling.Controls.Add(dtp_ModemPollingTimeLimitedFrom, 2, 0);
      tlp_ModemPolling.Controls.Add(l_ModemPollingTimeLimitedTo, 3, 0);
      tlp_ModemPolling.Controls.Add(dtp_ModemPollingTimeLimitedTo, 4, 0);
      tlp_ModemPolling.Controls.Add(cb_ModemPolling247, 5, 0);
      tlp_ModemPolling.Controls.Add(l_ModemPollingTimeLimitedInterval, 0, 1);
      tlp_ModemPolling.Controls.Add(dtp_ModemPollingTimeLimitedInterval, 2, 1);
      tlp_ModemPolling.Controls.Add(l_ModemPollingTimeLimitedIntervalNote, 3, 1);
      tlp_ModemPolling.Controls.Add(l_ModemPollingNote, 0, 2);
      tlp_ModemPolling.Location = new System.Drawing.Point(27, 20);
      tlp_ModemPolling.Margin = new System.Windows.Forms.Padding(0);
      tlp_ModemPolling.Name = "tlp_ModemPolling";
      tlp_ModemPolling.RowCount = 3;
      tlp_ModemPolling.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemPolling.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemPolling.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_ModemPolling.Size = new System.Drawing.Size(389, 105);
      tlp_ModemPolling.TabIndex = 0;
      // 
      // l_ModemPollingTimeLimited
      // 
      l_ModemPollingTimeLimited.AutoSize = true;
      l_ModemPollingTimeLimited.Location = new System.Drawing.Point(0, 3);
      l_ModemPollingTimeLimited.Margin = new System.Windows.Forms.Padding(0, 3, 0, 15);
      l_ModemPollingTimeLimited.Name = "l_ModemPollingTimeLimited";
      l_ModemPollingTimeLimited.Size = new System.Drawing.Size(85, 13);
      l_ModemPollingTimeLimited.TabIndex = 0;
      l_ModemPollingTimeLimited.Text = "Periodisk opkald";
      // 
      // l_ModemPollingTimeLimitedFrom
      // 
      l_ModemPollingTimeLimitedFrom.AutoSize = true;
      l_ModemPollingTimeLimitedFrom.Location = new System.Drawing.Point(95, 3);
      l_ModemPollingTimeLimitedFrom.Margin = new System.Windows.Forms.Padding(0, 3, 5, 0);
      l_ModemPollingTimeLimitedFrom.Name = "l_ModemPollingTimeLimitedFrom";
      l_ModemPollingTimeLimitedFrom.Size = new System.Drawing.Size(25, 13);
      l_ModemPollingTimeLimitedFrom.TabIndex = 1;
      l_ModemPollingTimeLimitedFrom.Text = "Fra:";
      // 
      // dtp_ModemPollingTimeLimitedFrom
      // 
      dtp_ModemPollingTimeLimitedFrom.CustomFormat = "HH:mm";
      dtp_ModemPollingTimeLimitedFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      dtp_ModemPollingTimeLimitedFrom.Location = new System.Drawing.Point(125, 0);
      dtp_ModemPollingTimeLimitedFrom.Margin = new System.Windows.Forms.Padding(0, 0, 20, 0);
      dtp_ModemPollingTimeLimitedFrom.MaxDate = new System.DateTime(2900, 1, 1, 0, 0, 0, 0);
      dtp_ModemPollingTimeLimitedFrom.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
      dtp_ModemPollingTimeLimitedFrom.Name = "dtp_ModemPollingTimeLimitedFrom";
      dtp_ModemPollingTimeLimitedFrom.ShowUpDown = true;
      dtp_ModemPollingTimeLimitedFrom.Size = new System.Drawing.Size(57, 20);
      dtp_ModemPollingTimeLimitedFrom.TabIndex = 2;
      dtp_ModemPollingTimeLimitedFrom.Value = new System.DateTime(2200, 1, 1, 0, 0, 0, 0);
      dtp_ModemPollingTimeLimitedFrom.ValueChanged += OnDateTimePickerValueChanged;
      // 
      // l_ModemPollingTimeLimitedTo
      // 
      l_ModemPollingTimeLimitedTo.AutoSize = true;
      l_ModemPollingTimeLimitedTo.Location = new System.Drawing.Point(202, 3);
      l_ModemPollingTimeLimitedTo.Margin = new System.Windows.Forms.Padding(0, 3, 5, 0);
      l_ModemPollingTimeLimitedTo.Name = "l_ModemPollingTimeLimitedTo";
      l_ModemPollingTimeLimitedTo.Size = new System.Drawing.Size(21, 13);
      l_ModemPollingTimeLimitedTo.TabIndex = 3;
      l_ModemPollingTimeLimitedTo.Text = "Til:";
      // 
      // dtp_ModemPollingTimeLimitedTo
      // 
      dtp_ModemPollingTimeLimitedTo.CustomFormat = "HH:mm";
      dtp_ModemPollingTimeLimitedTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      dtp_ModemPollingTimeLimitedTo.Location = new System.Drawing.Point(228, 0);
      dtp_ModemPollingTimeLimitedTo.Margin = new System.Windows.Forms.Padding(0, 0, 20, 0);
      dtp_ModemPollingTimeLimitedTo.MaxDate = new System.DateTime(2900, 1, 1, 0, 0, 0, 0);
      dtp_ModemPollingTimeLimitedTo.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
      dtp_ModemPollingTimeLimitedTo.Name = "dtp_ModemPollingTimeLimitedTo";
      dtp_ModemPollingTimeLimitedTo.ShowUpDown = true;
      dtp_ModemPollingTimeLimitedTo.Size = new System.Drawing.Size(57, 20);
      dtp_ModemPollingTimeLimitedTo.TabIndex = 4;
      dtp_ModemPollingTimeLimitedTo.Value = new System.DateTime(2200, 1, 1, 0, 0, 0, 0);
      dtp_ModemPollingTimeLimitedTo.ValueChanged += OnDateTimePickerValueChanged;

      // 
      // cb_ModemPolling247
      // 
      cb_ModemPolling247.AutoSize = true;
      cb_ModemPolling247.Location = new System.Drawing.Point(305, 2);
      cb_ModemPolling247.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
      cb_ModemPolling247.Name = "cb_ModemPolling247";
      cb_ModemPolling247.Size = new System.Drawing.Size(84, 17);
      cb_ModemPolling247.TabIndex = 5;
      cb_ModemPolling247.Text = "&Hele døgnet";
      cb_ModemPolling247.UseVisualStyleBackColor = true;
      cb_ModemPolling247.CheckedChanged += OnModemPolling247CheckedChanged;
      // 
      // l_ModemPollingTimeLimitedInterval
      // 
      l_ModemPollingTimeLimitedInterval.AutoSize = true;
      l_ModemPollingTimeLimitedInterval.Location = new System.Drawing.Point(0, 34);
      l_ModemPollingTimeLimitedInterval.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_ModemPollingTimeLimitedInterval.Name = "l_ModemPollingTimeLimitedInterval";
      l_ModemPollingTimeLimitedInterval.Size = new System.Drawing.Size(95, 13);
      l_ModemPollingTimeLimitedInterval.TabIndex = 6;
      l_ModemPollingTimeLimitedInterval.Text = "Tid mellem opkald:";
      // 
      // dtp_ModemPollingTimeLimitedInterval
      // 
      dtp_ModemPollingTimeLimitedInterval.CustomFormat = "HH:mm";
      dtp_ModemPollingTimeLimitedInterval.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      dtp_ModemPollingTimeLimitedInterval.Location = new System.Drawing.Point(125, 31);
      dtp_ModemPollingTimeLimitedInterval.Margin = new System.Windows.Forms.Padding(0, 0, 20, 0);
      dtp_ModemPollingTimeLimitedInterval.MaxDate = new System.DateTime(2900, 1, 1, 0, 0, 0, 0);
      dtp_ModemPollingTimeLimitedInterval.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
      dtp_ModemPollingTimeLimitedInterval.Name = "dtp_ModemPollingTimeLimitedInterval";
      dtp_ModemPollingTimeLimitedInterval.ShowUpDown = true;
      dtp_ModemPollingTimeLimitedInterval.Size = new System.Drawing.Size(57, 20);
      dtp_ModemPollingTimeLimitedInterval.TabIndex = 7;
      dtp_ModemPollingTimeLimitedInterval.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      dtp_ModemPollingTimeLimitedInterval.ValueChanged += OnDateTimePickerValueChanged;
      // 
      // l_ModemPollingTimeLimitedIntervalNote
      // 
      l_ModemPollingTimeLimitedIntervalNote.AutoSize = true;
      tlp_ModemPolling.SetColumnSpan(l_ModemPollingTimeLimitedIntervalNote, 3);
      l_ModemPollingTimeLimitedIntervalNote.Location = new System.Drawing.Point(202, 34);
      l_ModemPollingTimeLimitedIntervalNote.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_ModemPollingTimeLimitedIntervalNote.Name = "l_ModemPollingTimeLimitedIntervalNote";
      l_ModemPollingTimeLimitedIntervalNote.Size = new System.Drawing.Size(73, 13);
      l_ModemPollingTimeLimitedIntervalNote.TabIndex = 8;
      l_ModemPollingTimeLimitedIntervalNote.Text = "00:00 = 24:00";
      // 
      // l_ModemPollingNote
      // 
      l_ModemPollingNote.AutoSize = true;
      tlp_ModemPolling.SetColumnSpan(l_ModemPollingNote, 6);
      l_ModemPollingNote.Location = new System.Drawing.Point(0, 66);
      l_ModemPollingNote.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
      l_ModemPollingNote.Name = "l_ModemPollingNote";
      l_ModemPollingNote.Size = new System.Drawing.Size(318, 39);
      l_ModemPollingNote.TabIndex = 9;
      l_ModemPollingNote.Text = "Hver dag startes polling på det tidspunkt der er angivet i [Fra].\r\nSå længe ti" +
                                "den er mellem [Fra] og [Til], polles med det tidsinterval, \r\nder er ang" +
                                "ivet i [Tid mellem opkald].\r\n";

      // 
      // tlp_IP
      // 
      tlp_IP.AutoSize = true;
      tlp_IP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_IP.ColumnCount = 1;
      tlp_IP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IP.Controls.Add(gb_IPDevice, 0, 0);
      tlp_IP.Controls.Add(gb_IPPolling, 0, 1);
      tlp_IP.Dock = System.Windows.Forms.DockStyle.Fill;
      tlp_IP.Location = new System.Drawing.Point(902, 0);
      tlp_IP.Margin = new System.Windows.Forms.Padding(0);
      tlp_IP.Name = "tlp_IP";
      tlp_IP.RowCount = 2;
      tlp_IP.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IP.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IP.Size = new System.Drawing.Size(451, 717);
      tlp_IP.TabIndex = 0;
      // 
      // gb_IPDevice
      // 
      gb_IPDevice.AutoSize = true;
      gb_IPDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      gb_IPDevice.Controls.Add(tlp_IPDevice);
      gb_IPDevice.Location = new System.Drawing.Point(3, 3);
      gb_IPDevice.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
      gb_IPDevice.MinimumSize = new System.Drawing.Size(445, 0);
      gb_IPDevice.Name = "gb_IPDevice";
      gb_IPDevice.Size = new System.Drawing.Size(445, 306);
      gb_IPDevice.TabIndex = 0;
      gb_IPDevice.TabStop = false;
      gb_IPDevice.Text = "Netværksforbindelse";
      // 
      // tlp_IPDevice
      // 
      tlp_IPDevice.AutoSize = true;
      tlp_IPDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_IPDevice.ColumnCount = 1;
      tlp_IPDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tlp_IPDevice.Controls.Add(tlp_IPDeviceSelection, 0, 0);
      tlp_IPDevice.Controls.Add(tlp_IPDeviceCV72Ipaddress, 0, 1);
      tlp_IPDevice.Controls.Add(tlp_IPDeviceCV72v1Encryptionkey, 0, 2);
      tlp_IPDevice.Controls.Add(tlp_IPDeviceCV72v2Accesscode, 0, 3);
      tlp_IPDevice.Location = new System.Drawing.Point(0, 20);
      tlp_IPDevice.Margin = new System.Windows.Forms.Padding(0);
      tlp_IPDevice.Name = "tlp_IPDevice";
      tlp_IPDevice.RowCount = 4;
      tlp_IPDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDevice.Size = new System.Drawing.Size(442, 270);
      tlp_IPDevice.TabIndex = 0;
      // 
      // tlp_IPDeviceSelection
      // 
      tlp_IPDeviceSelection.AutoSize = true;
      tlp_IPDeviceSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_IPDeviceSelection.ColumnCount = 1;
      tlp_IPDeviceSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tlp_IPDeviceSelection.Controls.Add(rb_IPDeviceCV72v1, 0, 0);
      tlp_IPDeviceSelection.Controls.Add(rb_IPDeviceCV72v2, 0, 1);
      tlp_IPDeviceSelection.Location = new System.Drawing.Point(7, 0);
      tlp_IPDeviceSelection.Margin = new System.Windows.Forms.Padding(7, 0, 0, 10);
      tlp_IPDeviceSelection.Name = "tlp_IPDeviceSelection";
      tlp_IPDeviceSelection.RowCount = 2;
      tlp_IPDeviceSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDeviceSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDeviceSelection.Size = new System.Drawing.Size(75, 46);
      tlp_IPDeviceSelection.TabIndex = 0;
      // 
      // rb_IPDeviceCV72v1
      // 
      rb_IPDeviceCV72v1.AutoSize = true;
      rb_IPDeviceCV72v1.Checked = true;
      rb_IPDeviceCV72v1.Location = new System.Drawing.Point(3, 3);
      rb_IPDeviceCV72v1.Name = "rb_IPDeviceCV72v1";
      rb_IPDeviceCV72v1.Size = new System.Drawing.Size(69, 17);
      rb_IPDeviceCV72v1.TabIndex = 0;
      rb_IPDeviceCV72v1.TabStop = true;
      rb_IPDeviceCV72v1.Text = "CV72  v&1";
      rb_IPDeviceCV72v1.UseVisualStyleBackColor = true;
      rb_IPDeviceCV72v1.CheckedChanged += OnIPDeviceTypeChanged;
      // 
      // rb_IPDeviceCV72v2
      // 
      rb_IPDeviceCV72v2.AutoSize = true;
      rb_IPDeviceCV72v2.Location = new System.Drawing.Point(3, 26);
      rb_IPDeviceCV72v2.Name = "rb_IPDeviceCV72v2";
      rb_IPDeviceCV72v2.Size = new System.Drawing.Size(69, 17);
      rb_IPDeviceCV72v2.TabIndex = 1;
      rb_IPDeviceCV72v2.Text = "CV72  v&2";
      rb_IPDeviceCV72v2.UseVisualStyleBackColor = true;
      rb_IPDeviceCV72v2.CheckedChanged += OnIPDeviceTypeChanged;
      // 
      // tlp_IPDeviceCV72Ipaddress
      // 
      tlp_IPDeviceCV72Ipaddress.AutoSize = true;
      tlp_IPDeviceCV72Ipaddress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_IPDeviceCV72Ipaddress.ColumnCount = 5;
      tlp_IPDeviceCV72Ipaddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPDeviceCV72Ipaddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPDeviceCV72Ipaddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPDeviceCV72Ipaddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPDeviceCV72Ipaddress.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPDeviceCV72Ipaddress.Controls.Add(l_IPDeviceCV72Iphostname, 0, 0);
      tlp_IPDeviceCV72Ipaddress.Controls.Add(tb_IPDeviceCV72Iphostname, 1, 0);
      tlp_IPDeviceCV72Ipaddress.Controls.Add(l_IPDeviceCV72Ipport, 2, 0);
      tlp_IPDeviceCV72Ipaddress.Controls.Add(tb_IPDeviceCV72Ipport, 3, 0);
      tlp_IPDeviceCV72Ipaddress.Controls.Add(l_IPDeviceCV72IpportDefault, 4, 0);
      tlp_IPDeviceCV72Ipaddress.Controls.Add(l_IPDeviceCV72IphostnameNote, 0, 1);
      tlp_IPDeviceCV72Ipaddress.Location = new System.Drawing.Point(27, 56);
      tlp_IPDeviceCV72Ipaddress.Margin = new System.Windows.Forms.Padding(27, 0, 0, 20);
      tlp_IPDeviceCV72Ipaddress.Name = "tlp_IPDeviceCV72Ipaddress";
      tlp_IPDeviceCV72Ipaddress.RowCount = 2;
      tlp_IPDeviceCV72Ipaddress.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDeviceCV72Ipaddress.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDeviceCV72Ipaddress.Size = new System.Drawing.Size(415, 43);
      tlp_IPDeviceCV72Ipaddress.TabIndex = 1;
      // 
      // l_IPDeviceCV72Iphostname
      // 
      l_IPDeviceCV72Iphostname.AutoSize = true;
      l_IPDeviceCV72Iphostname.Location = new System.Drawing.Point(0, 3);
      l_IPDeviceCV72Iphostname.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_IPDeviceCV72Iphostname.Name = "l_IPDeviceCV72Iphostname";
      l_IPDeviceCV72Iphostname.Size = new System.Drawing.Size(56, 13);
      l_IPDeviceCV72Iphostname.TabIndex = 0;
      l_IPDeviceCV72Iphostname.Text = "Hostnavn:";
      // 
      // tb_IPDeviceCV72Iphostname
      // 
      tb_IPDeviceCV72Iphostname.Location = new System.Drawing.Point(56, 0);
      tb_IPDeviceCV72Iphostname.Margin = new System.Windows.Forms.Padding(0);
      tb_IPDeviceCV72Iphostname.Name = "tb_IPDeviceCV72Iphostname";
      tb_IPDeviceCV72Iphostname.Size = new System.Drawing.Size(188, 20);
      tb_IPDeviceCV72Iphostname.TabIndex = 1;
      tb_IPDeviceCV72Iphostname.KeyDown += HostnameKeyDown;
      // 
      // l_IPDeviceCV72Ipport
      // 
      l_IPDeviceCV72Ipport.AutoSize = true;
      l_IPDeviceCV72Ipport.Location = new System.Drawing.Point(249, 3);
      l_IPDeviceCV72Ipport.Margin = new System.Windows.Forms.Padding(5, 3, 0, 0);
      l_IPDeviceCV72Ipport.Name = "l_IPDeviceCV72Ipport";
      l_IPDeviceCV72Ipport.Size = new System.Drawing.Size(41, 13);
      l_IPDeviceCV72Ipport.TabIndex = 2;
      l_IPDeviceCV72Ipport.Text = "IP-port:";
      // 
      // tb_IPDeviceCV72Ipport
      // 
      tb_IPDeviceCV72Ipport.Location = new System.Drawing.Point(290, 0);
      tb_IPDeviceCV72Ipport.Margin = new System.Windows.Forms.Padding(0);
      tb_IPDeviceCV72Ipport.MaxLength = 5;
      tb_IPDeviceCV72Ipport.Name = "tb_IPDeviceCV72Ipport";
      tb_IPDeviceCV72Ipport.Size = new System.Drawing.Size(43, 20);
      tb_IPDeviceCV72Ipport.TabIndex = 3;
      tb_IPDeviceCV72Ipport.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      tb_IPDeviceCV72Ipport.KeyPress += OnIPPortKeyPress;
      // 
      // l_IPDeviceCV72IpportDefault
      // 
      l_IPDeviceCV72IpportDefault.AutoSize = true;
      l_IPDeviceCV72IpportDefault.Location = new System.Drawing.Point(338, 3);
      l_IPDeviceCV72IpportDefault.Margin = new System.Windows.Forms.Padding(5, 3, 0, 0);
      l_IPDeviceCV72IpportDefault.Name = "l_IPDeviceCV72IpportDefault";
      l_IPDeviceCV72IpportDefault.Size = new System.Drawing.Size(77, 13);
      l_IPDeviceCV72IpportDefault.TabIndex = 4;
      l_IPDeviceCV72IpportDefault.Text = "Default = 7211";
      // 
      // l_IPDeviceCV72IphostnameNote
      // 
      l_IPDeviceCV72IphostnameNote.AutoSize = true;
      tlp_IPDeviceCV72Ipaddress.SetColumnSpan(l_IPDeviceCV72IphostnameNote, 5);
      l_IPDeviceCV72IphostnameNote.Location = new System.Drawing.Point(0, 30);
      l_IPDeviceCV72IphostnameNote.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
      l_IPDeviceCV72IphostnameNote.Name = "l_IPDeviceCV72IphostnameNote";
      l_IPDeviceCV72IphostnameNote.Size = new System.Drawing.Size(211, 13);
      l_IPDeviceCV72IphostnameNote.TabIndex = 5;
      l_IPDeviceCV72IphostnameNote.Text = "Angiv hostnavn eller IP-adresse (\"n.n.n.n\").\r\n";
      // 
      // tlp_IPDeviceCV72v1Encryptionkey
      // 
      tlp_IPDeviceCV72v1Encryptionkey.AutoSize = true;
      tlp_IPDeviceCV72v1Encryptionkey.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_IPDeviceCV72v1Encryptionkey.ColumnCount = 2;
      tlp_IPDeviceCV72v1Encryptionkey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      tlp_IPDeviceCV72v1Encryptionkey.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPDeviceCV72v1Encryptionkey.Controls.Add(l_IPDeviceCV72v1Encryptionkey, 0, 0);
      tlp_IPDeviceCV72v1Encryptionkey.Controls.Add(tb_IPDeviceCV72v1Encryptionkey, 1, 0);
      tlp_IPDeviceCV72v1Encryptionkey.Controls.Add(l_IPDeviceCV72v1EncryptionkeyNote, 0, 1);
      tlp_IPDeviceCV72v1Encryptionkey.Location = new System.Drawing.Point(27, 119);
      tlp_IPDeviceCV72v1Encryptionkey.Margin = new System.Windows.Forms.Padding(27, 0, 0, 0);
      tlp_IPDeviceCV72v1Encryptionkey.Name = "tlp_IPDeviceCV72v1Encryptionkey";
      tlp_IPDeviceCV72v1Encryptionkey.RowCount = 2;
      tlp_IPDeviceCV72v1Encryptionkey.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDeviceCV72v1Encryptionkey.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDeviceCV72v1Encryptionkey.Size = new System.Drawing.Size(375, 56);
      tlp_IPDeviceCV72v1Encryptionkey.TabIndex = 2;
      // 
      // l_IPDeviceCV72v1Encryptionkey
      // 
      l_IPDeviceCV72v1Encryptionkey.AutoSize = true;
      l_IPDeviceCV72v1Encryptionkey.Location = new System.Drawing.Point(0, 3);
      l_IPDeviceCV72v1Encryptionkey.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_IPDeviceCV72v1Encryptionkey.Name = "l_IPDeviceCV72v1Encryptionkey";
      l_IPDeviceCV72v1Encryptionkey.Size = new System.Drawing.Size(88, 13);
      l_IPDeviceCV72v1Encryptionkey.TabIndex = 0;
      l_IPDeviceCV72v1Encryptionkey.Text = "Krypteringsnøgle:";
      // 
      // tb_IPDeviceCV72v1Encryptionkey
      // 
      tb_IPDeviceCV72v1Encryptionkey.Location = new System.Drawing.Point(100, 0);
      tb_IPDeviceCV72v1Encryptionkey.Margin = new System.Windows.Forms.Padding(0);
      tb_IPDeviceCV72v1Encryptionkey.MaxLength = 16;
      tb_IPDeviceCV72v1Encryptionkey.Name = "tb_IPDeviceCV72v1Encryptionkey";
      tb_IPDeviceCV72v1Encryptionkey.Size = new System.Drawing.Size(197, 20);
      tb_IPDeviceCV72v1Encryptionkey.TabIndex = 1;
      // 
      // l_IPDeviceCV72v1EncryptionkeyNote
      // 
      l_IPDeviceCV72v1EncryptionkeyNote.AutoSize = true;
      tlp_IPDeviceCV72v1Encryptionkey.SetColumnSpan(l_IPDeviceCV72v1EncryptionkeyNote, 2);
      l_IPDeviceCV72v1EncryptionkeyNote.Location = new System.Drawing.Point(0, 30);
      l_IPDeviceCV72v1EncryptionkeyNote.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
      l_IPDeviceCV72v1EncryptionkeyNote.Name = "l_IPDeviceCV72v1EncryptionkeyNote";
      l_IPDeviceCV72v1EncryptionkeyNote.Size = new System.Drawing.Size(375, 26);
      l_IPDeviceCV72v1EncryptionkeyNote.TabIndex = 2;
      l_IPDeviceCV72v1EncryptionkeyNote.Text = "Angiv samme krypteringsnøgle som under opsætning af COM Server CV72 v1.\r\nKrypteri" +
                                               "ngsnøglen anvendes til kryptering af kommunikationen.";
      // 
      // tlp_IPDeviceCV72v2Accesscode
      // 
      tlp_IPDeviceCV72v2Accesscode.AutoSize = true;
      tlp_IPDeviceCV72v2Accesscode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_IPDeviceCV72v2Accesscode.ColumnCount = 2;
      tlp_IPDeviceCV72v2Accesscode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
      tlp_IPDeviceCV72v2Accesscode.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPDeviceCV72v2Accesscode.Controls.Add(l_IPDeviceCV72v2Accesscode, 0, 0);
      tlp_IPDeviceCV72v2Accesscode.Controls.Add(tb_IPDeviceCV72v2Accesscode, 1, 0);
      tlp_IPDeviceCV72v2Accesscode.Controls.Add(l_IPDeviceCV72v2AccesscodeNote, 0, 1);
      tlp_IPDeviceCV72v2Accesscode.Location = new System.Drawing.Point(27, 175);
      tlp_IPDeviceCV72v2Accesscode.Margin = new System.Windows.Forms.Padding(27, 0, 0, 0);
      tlp_IPDeviceCV72v2Accesscode.Name = "tlp_IPDeviceCV72v2Accesscode";
      tlp_IPDeviceCV72v2Accesscode.RowCount = 2;
      tlp_IPDeviceCV72v2Accesscode.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDeviceCV72v2Accesscode.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPDeviceCV72v2Accesscode.Size = new System.Drawing.Size(384, 95);
      tlp_IPDeviceCV72v2Accesscode.TabIndex = 3;
      // 
      // l_IPDeviceCV72v2Accesscode
      // 
      l_IPDeviceCV72v2Accesscode.AutoSize = true;
      l_IPDeviceCV72v2Accesscode.Location = new System.Drawing.Point(0, 3);
      l_IPDeviceCV72v2Accesscode.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_IPDeviceCV72v2Accesscode.Name = "l_IPDeviceCV72v2Accesscode";
      l_IPDeviceCV72v2Accesscode.Size = new System.Drawing.Size(76, 13);
      l_IPDeviceCV72v2Accesscode.TabIndex = 0;
      l_IPDeviceCV72v2Accesscode.Text = "Adgangskode:";
      // 
      // tb_IPDeviceCV72v2Accesscode
      // 
      tb_IPDeviceCV72v2Accesscode.Location = new System.Drawing.Point(100, 0);
      tb_IPDeviceCV72v2Accesscode.Margin = new System.Windows.Forms.Padding(0);
      tb_IPDeviceCV72v2Accesscode.MaxLength = 50;
      tb_IPDeviceCV72v2Accesscode.Name = "tb_IPDeviceCV72v2Accesscode";
      tb_IPDeviceCV72v2Accesscode.Size = new System.Drawing.Size(197, 20);
      tb_IPDeviceCV72v2Accesscode.TabIndex = 1;
      // 
      // l_IPDeviceCV72v2AccesscodeNote
      // 
      l_IPDeviceCV72v2AccesscodeNote.AutoSize = true;
      tlp_IPDeviceCV72v2Accesscode.SetColumnSpan(l_IPDeviceCV72v2AccesscodeNote, 2);
      l_IPDeviceCV72v2AccesscodeNote.Location = new System.Drawing.Point(0, 30);
      l_IPDeviceCV72v2AccesscodeNote.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
      l_IPDeviceCV72v2AccesscodeNote.Name = "l_IPDeviceCV72v2AccesscodeNote";
      l_IPDeviceCV72v2AccesscodeNote.Size = new System.Drawing.Size(384, 65);
      l_IPDeviceCV72v2AccesscodeNote.TabIndex = 2;
      l_IPDeviceCV72v2AccesscodeNote.Text = resources.GetString("l_IPDeviceCV72v2AccesscodeNote.Text");
      // 
      // gb_IPPolling
      // 
      gb_IPPolling.AutoSize = true;
      gb_IPPolling.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      gb_IPPolling.Controls.Add(tlp_IPPolling);
      gb_IPPolling.Location = new System.Drawing.Point(3, 322);
      gb_IPPolling.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
      gb_IPPolling.MinimumSize = new System.Drawing.Size(445, 0);
      gb_IPPolling.Name = "gb_IPPolling";
      gb_IPPolling.Size = new System.Drawing.Size(445, 197);
      gb_IPPolling.TabIndex = 1;
      gb_IPPolling.TabStop = false;
      gb_IPPolling.Text = "Tidsbestemt polling";
      // 
      // tlp_IPPolling
      // 
      tlp_IPPolling.AutoSize = true;
      tlp_IPPolling.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_IPPolling.ColumnCount = 1;
      tlp_IPPolling.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPPolling.Controls.Add(tlp_IPPollingSelection, 0, 0);
      tlp_IPPolling.Controls.Add(tlp_IPPollingSetting, 0, 1);
      tlp_IPPolling.Location = new System.Drawing.Point(0, 20);
      tlp_IPPolling.Margin = new System.Windows.Forms.Padding(0);
      tlp_IPPolling.Name = "tlp_IPPolling";
      tlp_IPPolling.RowCount = 2;
      tlp_IPPolling.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPPolling.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPPolling.Size = new System.Drawing.Size(416, 161);
      tlp_IPPolling.TabIndex = 0;
      // 
      // tlp_IPPollingSelection
      // 
      tlp_IPPollingSelection.AutoSize = true;
      tlp_IPPollingSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_IPPollingSelection.ColumnCount = 1;
      tlp_IPPollingSelection.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPPollingSelection.Controls.Add(rb_IPPollingContinuous, 0, 0);
      tlp_IPPollingSelection.Controls.Add(rb_IPPollingTimeLimited, 0, 1);
      tlp_IPPollingSelection.Location = new System.Drawing.Point(7, 0);
      tlp_IPPollingSelection.Margin = new System.Windows.Forms.Padding(7, 0, 0, 10);
      tlp_IPPollingSelection.Name = "tlp_IPPollingSelection";
      tlp_IPPollingSelection.RowCount = 2;
      tlp_IPPollingSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPPollingSelection.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPPollingSelection.Size = new System.Drawing.Size(121, 46);
      tlp_IPPollingSelection.TabIndex = 0;
      // 
      // rb_IPPollingContinuous
      // 
      rb_IPPollingContinuous.AutoSize = true;
      rb_IPPollingContinuous.Checked = true;
      rb_IPPollingContinuous.ForeColor = System.Drawing.SystemColors.ControlText;
      rb_IPPollingContinuous.Location = new System.Drawing.Point(3, 3);
      rb_IPPollingContinuous.Name = "rb_IPPollingContinuous";
      rb_IPPollingContinuous.Size = new System.Drawing.Size(113, 17);
      rb_IPPollingContinuous.TabIndex = 0;
      rb_IPPollingContinuous.TabStop = true;
      rb_IPPollingContinuous.Text = "&Kontinuerlig polling";
      rb_IPPollingContinuous.UseVisualStyleBackColor = true;
      rb_IPPollingContinuous.CheckedChanged += OnIPPollingCheckedChanged;
      // 
      // rb_IPPollingTimeLimited
      // 
      rb_IPPollingTimeLimited.AutoSize = true;
      rb_IPPollingTimeLimited.Checked = true;
      rb_IPPollingTimeLimited.ForeColor = System.Drawing.SystemColors.ControlText;
      rb_IPPollingTimeLimited.Location = new System.Drawing.Point(3, 26);
      rb_IPPollingTimeLimited.Name = "rb_IPPollingTimeLimited";
      rb_IPPollingTimeLimited.Size = new System.Drawing.Size(115, 17);
      rb_IPPollingTimeLimited.TabIndex = 1;
      rb_IPPollingTimeLimited.TabStop = true;
      rb_IPPollingTimeLimited.Text = "&Tidsbestemt polling";
      rb_IPPollingTimeLimited.UseVisualStyleBackColor = true;
      rb_IPPollingTimeLimited.CheckedChanged += OnIPPollingCheckedChanged;
      // 
      // tlp_IPPollingSetting
      // 
      tlp_IPPollingSetting.AutoSize = true;
      tlp_IPPollingSetting.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_IPPollingSetting.ColumnCount = 6;
      tlp_IPPollingSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPPollingSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPPollingSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPPollingSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPPollingSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPPollingSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_IPPollingSetting.Controls.Add(l_IPPollingTimeLimited, 0, 0);
      tlp_IPPollingSetting.Controls.Add(l_IPPollingTimeLimitedFrom, 1, 0);
      tlp_IPPollingSetting.Controls.Add(dtp_IPPollingTimeLimitedFrom, 2, 0);
      tlp_IPPollingSetting.Controls.Add(l_IPPollingTimeLimitedTo, 3, 0);
      tlp_IPPollingSetting.Controls.Add(dtp_IPPollingTimeLimitedTo, 4, 0);
      tlp_IPPollingSetting.Controls.Add(cb_IPPolling247, 5, 0);
      tlp_IPPollingSetting.Controls.Add(l_IPPollingTimeLimitedInterval, 0, 1);
      tlp_IPPollingSetting.Controls.Add(dtp_IPPollingTimeLimitedInterval, 2, 1);
      tlp_IPPollingSetting.Controls.Add(l_IPPollingTimeLimitedIntervalNote, 3, 1);
      tlp_IPPollingSetting.Controls.Add(l_IPPollingNote, 0, 2);
      tlp_IPPollingSetting.Location = new System.Drawing.Point(27, 56);
      tlp_IPPollingSetting.Margin = new System.Windows.Forms.Padding(27, 0, 0, 0);
      tlp_IPPollingSetting.Name = "tlp_IPPollingSetting";
      tlp_IPPollingSetting.RowCount = 3;
      tlp_IPPollingSetting.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPPollingSetting.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPPollingSetting.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_IPPollingSetting.Size = new System.Drawing.Size(389, 105);
      tlp_IPPollingSetting.TabIndex = 1;
      // 
      // l_IPPollingTimeLimited
      // 
      l_IPPollingTimeLimited.AutoSize = true;
      l_IPPollingTimeLimited.Location = new System.Drawing.Point(0, 3);
      l_IPPollingTimeLimited.Margin = new System.Windows.Forms.Padding(0, 3, 0, 15);
      l_IPPollingTimeLimited.Name = "l_IPPollingTimeLimited";
      l_IPPollingTimeLimited.Size = new System.Drawing.Size(85, 13);
      l_IPPollingTimeLimited.TabIndex = 0;
      l_IPPollingTimeLimited.Text = "Periodisk opkald";
      // 
      // l_IPPollingTimeLimitedFrom
      // 
      l_IPPollingTimeLimitedFrom.AutoSize = true;
      l_IPPollingTimeLimitedFrom.Location = new System.Drawing.Point(95, 3);
      l_IPPollingTimeLimitedFrom.Margin = new System.Windows.Forms.Padding(0, 3, 5, 0);
      l_IPPollingTimeLimitedFrom.Name = "l_IPPollingTimeLimitedFrom";
      l_IPPollingTimeLimitedFrom.Size = new System.Drawing.Size(25, 13);
      l_IPPollingTimeLimitedFrom.TabIndex = 1;
      l_IPPollingTimeLimitedFrom.Text = "Fra:";
      // 
      // dtp_IPPollingTimeLimitedFrom
      // 
      dtp_IPPollingTimeLimitedFrom.CustomFormat = "HH:mm";
      dtp_IPPollingTimeLimitedFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      dtp_IPPollingTimeLimitedFrom.Location = new System.Drawing.Point(125, 0);
      dtp_IPPollingTimeLimitedFrom.Margin = new System.Windows.Forms.Padding(0, 0, 20, 0);
      dtp_IPPollingTimeLimitedFrom.MaxDate = new System.DateTime(2900, 1, 1, 0, 0, 0, 0);
      dtp_IPPollingTimeLimitedFrom.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
      dtp_IPPollingTimeLimitedFrom.Name = "dtp_IPPollingTimeLimitedFrom";
      dtp_IPPollingTimeLimitedFrom.ShowUpDown = true;
      dtp_IPPollingTimeLimitedFrom.Size = new System.Drawing.Size(57, 20);
      dtp_IPPollingTimeLimitedFrom.TabIndex = 2;
      dtp_IPPollingTimeLimitedFrom.Value = new System.DateTime(2200, 1, 1, 0, 0, 0, 0);
      dtp_IPPollingTimeLimitedFrom.ValueChanged += OnDateTimePickerValueChanged;
      // 
      // l_IPPollingTimeLimitedTo
      // 
      l_IPPollingTimeLimitedTo.AutoSize = true;
      l_IPPollingTimeLimitedTo.Location = new System.Drawing.Point(202, 3);
      l_IPPollingTimeLimitedTo.Margin = new System.Windows.Forms.Padding(0, 3, 5, 0);
      l_IPPollingTimeLimitedTo.Name = "l_IPPollingTimeLimitedTo";
      l_IPPollingTimeLimitedTo.Size = new System.Drawing.Size(21, 13);
      l_IPPollingTimeLimitedTo.TabIndex = 3;
      l_IPPollingTimeLimitedTo.Text = "Til:";
      // 
      // dtp_IPPollingTimeLimitedTo
      // 
      dtp_IPPollingTimeLimitedTo.CustomFormat = "HH:mm";
      dtp_IPPollingTimeLimitedTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      dtp_IPPollingTimeLimitedTo.Location = new System.Drawing.Point(228, 0);
      dtp_IPPollingTimeLimitedTo.Margin = new System.Windows.Forms.Padding(0, 0, 20, 0);
      dtp_IPPollingTimeLimitedTo.MaxDate = new System.DateTime(2900, 1, 1, 0, 0, 0, 0);
      dtp_IPPollingTimeLimitedTo.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
      dtp_IPPollingTimeLimitedTo.Name = "dtp_IPPollingTimeLimitedTo";
      dtp_IPPollingTimeLimitedTo.ShowUpDown = true;
      dtp_IPPollingTimeLimitedTo.Size = new System.Drawing.Size(57, 20);
      dtp_IPPollingTimeLimitedTo.TabIndex = 4;
      dtp_IPPollingTimeLimitedTo.Value = new System.DateTime(2200, 1, 1, 0, 0, 0, 0);
      dtp_IPPollingTimeLimitedTo.ValueChanged += OnDateTimePickerValueChanged;
      // 
      // cb_IPPolling247
      // 
      cb_IPPolling247.AutoSize = true;
      cb_IPPolling247.Location = new System.Drawing.Point(305, 2);
      cb_IPPolling247.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
      cb_IPPolling247.Name = "cb_IPPolling247";
      cb_IPPolling247.Size = new System.Drawing.Size(84, 17);
      cb_IPPolling247.TabIndex = 5;
      cb_IPPolling247.Text = "&Hele døgnet";
      cb_IPPolling247.UseVisualStyleBackColor = true;
      cb_IPPolling247.CheckedChanged += OnIPPolling247CheckedChanged;
      // 
      // l_IPPollingTimeLimitedInterval
      // 
      l_IPPollingTimeLimitedInterval.AutoSize = true;
      l_IPPollingTimeLimitedInterval.Location = new System.Drawing.Point(0, 34);
      l_IPPollingTimeLimitedInterval.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_IPPollingTimeLimitedInterval.Name = "l_IPPollingTimeLimitedInterval";
      l_IPPollingTimeLimitedInterval.Size = new System.Drawing.Size(95, 13);
      l_IPPollingTimeLimitedInterval.TabIndex = 6;
      l_IPPollingTimeLimitedInterval.Text = "Tid mellem opkald:";
      // 
      // dtp_IPPollingTimeLimitedInterval
      // 
      dtp_IPPollingTimeLimitedInterval.CustomFormat = "HH:mm";
      dtp_IPPollingTimeLimitedInterval.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      dtp_IPPollingTimeLimitedInterval.Location = new System.Drawing.Point(125, 31);
      dtp_IPPollingTimeLimitedInterval.Margin = new System.Windows.Forms.Padding(0, 0, 20, 0);
      dtp_IPPollingTimeLimitedInterval.MaxDate = new System.DateTime(2900, 1, 1, 0, 0, 0, 0);
      dtp_IPPollingTimeLimitedInterval.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
      dtp_IPPollingTimeLimitedInterval.Name = "dtp_IPPollingTimeLimitedInterval";
      dtp_IPPollingTimeLimitedInterval.ShowUpDown = true;
      dtp_IPPollingTimeLimitedInterval.Size = new System.Drawing.Size(57, 20);
      dtp_IPPollingTimeLimitedInterval.TabIndex = 7;
      dtp_IPPollingTimeLimitedInterval.Value = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
      dtp_IPPollingTimeLimitedInterval.ValueChanged += OnDateTimePickerValueChanged;
      // 
      // l_IPPollingTimeLimitedIntervalNote
      // 
      l_IPPollingTimeLimitedIntervalNote.AutoSize = true;
      tlp_IPPollingSetting.SetColumnSpan(l_IPPollingTimeLimitedIntervalNote, 3);
      l_IPPollingTimeLimitedIntervalNote.Location = new System.Drawing.Point(202, 34);
      l_IPPollingTimeLimitedIntervalNote.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
      l_IPPollingTimeLimitedIntervalNote.Name = "l_IPPollingTimeLimitedIntervalNote";
      l_IPPollingTimeLimitedIntervalNote.Size = new System.Drawing.Size(73, 13);
      l_IPPollingTimeLimitedIntervalNote.TabIndex = 8;
      l_IPPollingTimeLimitedIntervalNote.Text = "00:00 = 24:00";
      // 
      // l_IPPollingNote
      // 
      l_IPPollingNote.AutoSize = true;
      tlp_IPPollingSetting.SetColumnSpan(l_IPPollingNote, 6);
      l_IPPollingNote.Location = new System.Drawing.Point(0, 66);
      l_IPPollingNote.Margin = new System.Windows.Forms.Padding(0, 15, 0, 0);
      l_IPPollingNote.Name = "l_IPPollingNote";
      l_IPPollingNote.Size = new System.Drawing.Size(318, 39);
      l_IPPollingNote.TabIndex = 9;
      l_IPPollingNote.Text = "Hver dag startes polling på det tidspunkt der er angivet i [Fra].\r\nSå længe ti" +
                             "den er mellem [Fra] og [Til], polles med det tidsinterval, \r\nder er ang" +
                             "ivet i [Tid mellem opkald].\r\n";
      // 
      // gb_LocalityTypeSelection
      // 
      gb_LocalityTypeSelection.Controls.Add(rb_ConnectionTypeLocal);
      gb_LocalityTypeSelection.Controls.Add(rb_ConnectionTypeModem);
      gb_LocalityTypeSelection.Controls.Add(rb_ConnectionTypeIP);
      gb_LocalityTypeSelection.Location = new System.Drawing.Point(7, 44);
      gb_LocalityTypeSelection.Name = "gb_LocalityTypeSelection";
      gb_LocalityTypeSelection.Size = new System.Drawing.Size(445, 47);
      gb_LocalityTypeSelection.TabIndex = 1;
      gb_LocalityTypeSelection.TabStop = false;
      gb_LocalityTypeSelection.Text = "Lokalitetstype";
      // 
      // rb_ConnectionTypeLocal
      // 
      rb_ConnectionTypeLocal.AutoSize = true;
      rb_ConnectionTypeLocal.Checked = true;
      rb_ConnectionTypeLocal.ForeColor = System.Drawing.SystemColors.ControlText;
      rb_ConnectionTypeLocal.Location = new System.Drawing.Point(10, 19);
      rb_ConnectionTypeLocal.Name = "rb_ConnectionTypeLocal";
      rb_ConnectionTypeLocal.Size = new System.Drawing.Size(51, 17);
      rb_ConnectionTypeLocal.TabIndex = 0;
      rb_ConnectionTypeLocal.TabStop = true;
      rb_ConnectionTypeLocal.Text = "&Lokal";
      rb_ConnectionTypeLocal.UseVisualStyleBackColor = true;
      rb_ConnectionTypeLocal.CheckedChanged += OnConnectionTypeChanged;
      // 
      // rb_ConnectionTypeModem
      // 
      rb_ConnectionTypeModem.AutoSize = true;
      rb_ConnectionTypeModem.ForeColor = System.Drawing.SystemColors.ControlText;
      rb_ConnectionTypeModem.Location = new System.Drawing.Point(90, 19);
      rb_ConnectionTypeModem.Name = "rb_ConnectionTypeModem";
      rb_ConnectionTypeModem.Size = new System.Drawing.Size(60, 17);
      rb_ConnectionTypeModem.TabIndex = 1;
      rb_ConnectionTypeModem.Text = "&Modem";
      rb_ConnectionTypeModem.UseVisualStyleBackColor = true;
      rb_ConnectionTypeModem.CheckedChanged += OnConnectionTypeChanged;
      // 
      // rb_ConnectionTypeIP
      // 
      rb_ConnectionTypeIP.AutoSize = true;
      rb_ConnectionTypeIP.ForeColor = System.Drawing.SystemColors.ControlText;
      rb_ConnectionTypeIP.Location = new System.Drawing.Point(170, 19);
      rb_ConnectionTypeIP.Name = "rb_ConnectionTypeIP";
      rb_ConnectionTypeIP.Size = new System.Drawing.Size(78, 17);
      rb_ConnectionTypeIP.TabIndex = 2;
      rb_ConnectionTypeIP.Text = "IP-&netværk";
      rb_ConnectionTypeIP.UseVisualStyleBackColor = true;
      rb_ConnectionTypeIP.CheckedChanged += OnConnectionTypeChanged;
      // 
      // cb_LocalityPolled
      // 
      cb_LocalityPolled.AutoSize = true;
      cb_LocalityPolled.ForeColor = System.Drawing.SystemColors.ControlText;
      cb_LocalityPolled.Location = new System.Drawing.Point(7, 17);
      cb_LocalityPolled.Name = "cb_LocalityPolled";
      cb_LocalityPolled.Size = new System.Drawing.Size(54, 17);
      cb_LocalityPolled.TabIndex = 0;
      cb_LocalityPolled.Text = "Polles";
      cb_LocalityPolled.UseVisualStyleBackColor = true;
      cb_LocalityPolled.CheckedChanged += OnLocalityPolledCheckedChanged;
      // 
      // tabPage_Lokaliteter2
      // 
      tabPage_Lokaliteter2.BackColor = System.Drawing.Color.Transparent;
      tabPage_Lokaliteter2.Controls.Add(accessPanelControlPoints);
      tabPage_Lokaliteter2.Location = new System.Drawing.Point(4, 22);
      tabPage_Lokaliteter2.Name = "tabPage_Lokaliteter2";
      tabPage_Lokaliteter2.ObjectType = UniLockObjectType.Unknown;
      tabPage_Lokaliteter2.Padding = new System.Windows.Forms.Padding(3);
      tabPage_Lokaliteter2.Size = new System.Drawing.Size(753, 495);
      tabPage_Lokaliteter2.TabIndex = 1;
      tabPage_Lokaliteter2.Text = "K-punkter";
      tabPage_Lokaliteter2.UseVisualStyleBackColor = true;
      tabPage_Lokaliteter2.SizeChanged += UiOnTabPageSizeChanged;
      // 
      // accessPanelControlPoints
      // 
      this.accessPanelControlPoints.AutoSize = true;
      this.accessPanelControlPoints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      // 
      // accessPanelControlPoints.ClientArea
      // 
      this.accessPanelControlPoints.ClientArea.AutoScroll = true;
      this.accessPanelControlPoints.ClientArea.Controls.Add(p_Controlpoints);
      this.accessPanelControlPoints.ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
      this.accessPanelControlPoints.ClientArea.Location = new System.Drawing.Point(0, 0);
      this.accessPanelControlPoints.ClientArea.Margin = new System.Windows.Forms.Padding(0);
      this.accessPanelControlPoints.ClientArea.Name = "ClientArea";
      this.accessPanelControlPoints.ClientArea.Size = new System.Drawing.Size(747, 489);
      this.accessPanelControlPoints.ClientArea.TabIndex = 0;
      this.accessPanelControlPoints.ClientAreaAutoScroll = true;
      this.accessPanelControlPoints.ClientAreaAutoSize = false;
      this.accessPanelControlPoints.ClientAreaAutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
      this.accessPanelControlPoints.Dock = System.Windows.Forms.DockStyle.Fill;
      this.accessPanelControlPoints.LicenseMessage = null;
      this.accessPanelControlPoints.Location = new System.Drawing.Point(3, 3);
      this.accessPanelControlPoints.MessageTextColor = System.Drawing.SystemColors.ControlText;
      this.accessPanelControlPoints.Name = "accessPanelControlPoints";
      this.accessPanelControlPoints.Size = new System.Drawing.Size(747, 489);
      this.accessPanelControlPoints.TabIndex = 26;
      this.accessPanelControlPoints.WindowManager = null;
      // 
      // p_Controlpoints
      // 
      p_Controlpoints.Controls.Add(sc_Controlpoints);
      p_Controlpoints.Dock = System.Windows.Forms.DockStyle.Fill;
      p_Controlpoints.Location = new System.Drawing.Point(0, 0);
      p_Controlpoints.Margin = new System.Windows.Forms.Padding(0);
      p_Controlpoints.Name = "p_Controlpoints";
      p_Controlpoints.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
      p_Controlpoints.Size = new System.Drawing.Size(747, 489);
      p_Controlpoints.TabIndex = 26;
      // 
      // sc_Controlpoints
      // 
      sc_Controlpoints.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
      sc_Controlpoints.Dock = System.Windows.Forms.DockStyle.Fill;
      sc_Controlpoints.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
      sc_Controlpoints.Location = new System.Drawing.Point(0, 10);
      sc_Controlpoints.Margin = new System.Windows.Forms.Padding(0);
      sc_Controlpoints.Name = "sc_Controlpoints";
      // 
      // sc_Controlpoints.Panel1
      // 
      sc_Controlpoints.Panel1.BackColor = System.Drawing.SystemColors.Window;
      sc_Controlpoints.Panel1.Controls.Add(tlp_Controlpoints);
      sc_Controlpoints.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 4, 0);
      // 
      // sc_Controlpoints.Panel2
      // 
      sc_Controlpoints.Panel2.BackColor = System.Drawing.SystemColors.Window;
      sc_Controlpoints.Panel2MinSize = 0;
      sc_Controlpoints.Size = new System.Drawing.Size(747, 479);
      sc_Controlpoints.SplitterDistance = 400;
      sc_Controlpoints.TabIndex = 0;
      sc_Controlpoints.SplitterMoved += UiOnSplitterMoved;
      // 
      // tlp_Controlpoints
      // 
      tlp_Controlpoints.AutoSize = true;
      tlp_Controlpoints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      tlp_Controlpoints.ColumnCount = 2;
      tlp_Controlpoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tlp_Controlpoints.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      tlp_Controlpoints.Controls.Add(xg_ControlPointList, 0, 1);
      tlp_Controlpoints.Controls.Add(label_Lokaliteter_KPunkter1, 0, 0);
      tlp_Controlpoints.Controls.Add(b_ControlPoints, 1, 0);
      tlp_Controlpoints.Dock = System.Windows.Forms.DockStyle.Fill;
      tlp_Controlpoints.Location = new System.Drawing.Point(0, 0);
      tlp_Controlpoints.Margin = new System.Windows.Forms.Padding(0);
      tlp_Controlpoints.Name = "tlp_Controlpoints";
      tlp_Controlpoints.RowCount = 2;
      tlp_Controlpoints.RowStyles.Add(new System.Windows.Forms.RowStyle());
      tlp_Controlpoints.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tlp_Controlpoints.Size = new System.Drawing.Size(396, 479);
      tlp_Controlpoints.TabIndex = 0;
      // 
      // xg_ControlPointList
      // 
      xg_ControlPointList.AllowCellNavigation = false;
      xg_ControlPointList.AllowedDropTypes = ((System.Collections.Generic.HashSet<int>)(resources.GetObject("xg_ControlPointList.AllowedDropTypes")));
      tlp_Controlpoints.SetColumnSpan(xg_ControlPointList, 2);
      this.xg_ControlPointList.DataRowTemplate = this.dataRowTemplate1;
      this.xg_ControlPointList.Dock = System.Windows.Forms.DockStyle.Fill;
      xg_ControlPointList.DragType = DragType.None;
      this.xg_ControlPointList.FixedColumnSplitter.Visible = false;
      this.xg_ControlPointList.FixedHeaderRows.Add(this.groupByRow1);
      this.xg_ControlPointList.FixedHeaderRows.Add(this.columnManagerRow1);
      this.xg_ControlPointList.GridLineBackColor = System.Drawing.Color.Transparent;
      this.xg_ControlPointList.GridLineColor = System.Drawing.Color.Transparent;
      this.xg_ControlPointList.Location = new System.Drawing.Point(0, 30);
      this.xg_ControlPointList.Margin = new System.Windows.Forms.Padding(0);
      this.xg_ControlPointList.Name = "xg_ControlPointList";
      xg_ControlPointList.ReadOnly = true;
      xg_ControlPointList.RowSearchColumn = 0;
      xg_ControlPointList.RowSearchColumnName = "";
      xg_ControlPointList.RowSearchEnabled = RowSearchType.Disabled;
      this.xg_ControlPointList.RowSelectorPane.AllowRowResize = false;
      this.xg_ControlPointList.RowSelectorPane.Visible = false;
      this.xg_ControlPointList.Size = new System.Drawing.Size(396, 449);
      this.xg_ControlPointList.TabIndex = 25;
      xg_ControlPointList.MinimumSizeChanged += UiOnMinimumSizeChanged;
      // 
      // label_Lokaliteter_KPunkter1
      // 
      label_Lokaliteter_KPunkter1.Anchor = System.Windows.Forms.AnchorStyles.Left;
      label_Lokaliteter_KPunkter1.AutoSize = true;
      label_Lokaliteter_KPunkter1.Location = new System.Drawing.Point(0, 8);
      label_Lokaliteter_KPunkter1.Margin = new System.Windows.Forms.Padding(0);
      label_Lokaliteter_KPunkter1.Name = "label_Lokaliteter_KPunkter1";
      label_Lokaliteter_KPunkter1.Size = new System.Drawing.Size(180, 13);
      label_Lokaliteter_KPunkter1.TabIndex = 23;
      label_Lokaliteter_KPunkter1.Text = "K-punkter der tilhører denne lokalitet:";
      // 
      // b_ControlPoints
      // 
      b_ControlPoints.Anchor = System.Windows.Forms.AnchorStyles.Right;
      b_ControlPoints.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      b_ControlPoints.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.IMG153_Exit_Door_1_16_n_p_16x16;
      b_ControlPoints.Location = new System.Drawing.Point(369, 3);
      b_ControlPoints.Name = "b_ControlPoints";
      b_ControlPoints.Size = new System.Drawing.Size(24, 24);
      b_ControlPoints.TabIndex = 21;
      b_ControlPoints.UseVisualStyleBackColor = true;
      b_ControlPoints.Click += OnControlPointsClick;
      // 
      // tabPage_Lokaliteter3
      // 
      tabPage_Lokaliteter3.AutoScroll = true;
      tabPage_Lokaliteter3.BackColor = System.Drawing.Color.Transparent;
      tabPage_Lokaliteter3.Controls.Add(tb_Note);
      tabPage_Lokaliteter3.Location = new System.Drawing.Point(4, 22);
      tabPage_Lokaliteter3.Name = "tabPage_Lokaliteter3";
      tabPage_Lokaliteter3.ObjectType = UniLockObjectType.Note;
      tabPage_Lokaliteter3.Padding = new System.Windows.Forms.Padding(3);
      tabPage_Lokaliteter3.Size = new System.Drawing.Size(753, 495);
      tabPage_Lokaliteter3.TabIndex = 2;
      tabPage_Lokaliteter3.Text = "Notat";
      tabPage_Lokaliteter3.UseVisualStyleBackColor = true;
      // 
      // tb_Note
      // 
      tb_Note.Dock = System.Windows.Forms.DockStyle.Fill;
      tb_Note.Location = new System.Drawing.Point(3, 3);
      tb_Note.Multiline = true;
      tb_Note.Name = "tb_Note";
      tb_Note.Size = new System.Drawing.Size(747, 489);
      tb_Note.TabIndex = 1;
      // 
      // ObjectLocations
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(1447, 712);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ObjectLocations";
      this.SplitPosition = 184;
      this.Text = "Lokaliteter";
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      this.tpObjectListAll.ResumeLayout(false);
      this.tpObjectTreeAll.ResumeLayout(false);
      this.splitContainer2.Panel1.ResumeLayout(false);
      this.splitContainer2.Panel1.PerformLayout();
      this.splitContainer2.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
      this.splitContainer2.ResumeLayout(false);
      this.tabControl_Base1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ObjectListAll)).EndInit();
      tabControl_Lokaliteter1.ResumeLayout(false);
      tabPage_Lokaliteter1.ResumeLayout(false);
      tabPage_Lokaliteter1.PerformLayout();
      tlp_Locality.ResumeLayout(false);
      tlp_Locality.PerformLayout();
      tlp_Local.ResumeLayout(false);
      tlp_Local.PerformLayout();
      gb_LocalDevice.ResumeLayout(false);
      gb_LocalDevice.PerformLayout();
      tlp_LocalDevice.ResumeLayout(false);
      tlp_LocalDevice.PerformLayout();
      tlp_LocalDeviceSelection.ResumeLayout(false);
      tlp_LocalDeviceSelection.PerformLayout();
      tlp_LocalDeviceCV10Portnumber.ResumeLayout(false);
      tlp_LocalDeviceCV10Portnumber.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(nud_LocalDeviceCV10Portnumber)).EndInit();
      tlp_LocalDeviceCV12Idnumber.ResumeLayout(false);
      tlp_LocalDeviceCV12Idnumber.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(nud_LocalDeviceCV12Idnumber)).EndInit();
      tlp_Modem.ResumeLayout(false);
      tlp_Modem.PerformLayout();
      gb_ModemDevice.ResumeLayout(false);
      gb_ModemDevice.PerformLayout();
      tlp_ModemDevice.ResumeLayout(false);
      tlp_ModemDevice.PerformLayout();
      tlp_ModemDeviceSelection.ResumeLayout(false);
      tlp_ModemDeviceSelection.PerformLayout();
      tlp_ModemDeviceCV61Portnumber.ResumeLayout(false);
      tlp_ModemDeviceCV61Portnumber.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(nud_ModemDeviceCV61Portnumber)).EndInit();
      tlp_ModemDeviceCV17Idnumber.ResumeLayout(false);
      tlp_ModemDeviceCV17Idnumber.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(nud_ModemDeviceCV17Idnumber)).EndInit();
      tlp_ModemDeviceCV17Ipaddress.ResumeLayout(false);
      tlp_ModemDeviceCV17Ipaddress.PerformLayout();
      tlp_ModemDeviceCV17Accesscode.ResumeLayout(false);
      tlp_ModemDeviceCV17Accesscode.PerformLayout();
      gb_ModemDeviceRemote.ResumeLayout(false);
      gb_ModemDeviceRemote.PerformLayout();
      tlp_ModemDeviceRemote.ResumeLayout(false);
      tlp_ModemDeviceRemote.PerformLayout();
      gb_ModemPolling.ResumeLayout(false);
      gb_ModemPolling.PerformLayout();
      tlp_ModemPolling.ResumeLayout(false);
      tlp_ModemPolling.PerformLayout();
      tlp_IP.ResumeLayout(false);
      tlp_IP.PerformLayout();
      gb_IPDevice.ResumeLayout(false);
      gb_IPDevice.PerformLayout();
      tlp_IPDevice.ResumeLayout(false);
      tlp_IPDevice.PerformLayout();
      tlp_IPDeviceSelection.ResumeLayout(false);
      tlp_IPDeviceSelection.PerformLayout();
      tlp_IPDeviceCV72Ipaddress.ResumeLayout(false);
      tlp_IPDeviceCV72Ipaddress.PerformLayout();
      tlp_IPDeviceCV72v1Encryptionkey.ResumeLayout(false);
      tlp_IPDeviceCV72v1Encryptionkey.PerformLayout();
      tlp_IPDeviceCV72v2Accesscode.ResumeLayout(false);
      tlp_IPDeviceCV72v2Accesscode.PerformLayout();
      gb_IPPolling.ResumeLayout(false);
      gb_IPPolling.PerformLayout();
      tlp_IPPolling.ResumeLayout(false);
      tlp_IPPolling.PerformLayout();
      tlp_IPPollingSelection.ResumeLayout(false);
      tlp_IPPollingSelection.PerformLayout();
      tlp_IPPollingSetting.ResumeLayout(false);
      tlp_IPPollingSetting.PerformLayout();
      gb_LocalityTypeSelection.ResumeLayout(false);
      gb_LocalityTypeSelection.PerformLayout();
      tabPage_Lokaliteter2.ResumeLayout(false);
      tabPage_Lokaliteter2.PerformLayout();
      this.accessPanelControlPoints.ClientArea.ResumeLayout(false);
      p_Controlpoints.ResumeLayout(false);
      sc_Controlpoints.Panel1.ResumeLayout(false);
      sc_Controlpoints.Panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(sc_Controlpoints)).EndInit();
      sc_Controlpoints.ResumeLayout(false);
      tlp_Controlpoints.ResumeLayout(false);
      tlp_Controlpoints.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(xg_ControlPointList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(dataRowTemplate1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(columnManagerRow1)).EndInit();
      tabPage_Lokaliteter3.ResumeLayout(false);
      tabPage_Lokaliteter3.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
