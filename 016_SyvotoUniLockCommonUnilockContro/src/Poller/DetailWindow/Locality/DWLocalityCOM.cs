/*
 * COM-connected locality view built on DWLocalityBase. The constructor lays out polling status,
 * online status, control-point statistics and locality info, then turns on poller timings and
 * double buffering. The only event wired here is the online-status polling toggle. It goes through
 * UIOnChangePollingState to the base's NotifyChangePollingState and leaves as ChangePollingState
 * with the datasource OID. Data refresh is left to the base class.
 */
#region USINGS

using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl;

#endregion

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality
{
  public sealed class DWLocalityCOM : DWLocalityBase
  {
    #region << CONSTRUCTOR >>
    public DWLocalityCOM()
    {
      // Custom Init
      this.InitializeComponent();
      // Must follow InitializeComponent, which creates uc_PollingStatus.
      this.uc_PollingStatus.PollerTimingsVisible = true;

      // Double Buffering
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      // Together with OptimizedDoubleBuffer, painting is done off-screen in one pass, which
      // reduces flicker on frequent refreshes.
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      DoubleBuffered = true;
      this.UpdatingWindow = false;
    }
    #endregion
    #region << METHODS PRIVATE >>


    /// <summary>
    /// Attached in InitializeComponent to uc_OnlineStatus.ChangePollingState; nothing is sent while
    /// no Datasource is bound.
    /// </summary>
    private void UIOnChangePollingState(bool pollingState)
    {
      this.NotifyChangePollingState(pollingState);
    }


    #endregion

    private IContainer components;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region << CODE >>

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.tlp_Locality = new System.Windows.Forms.TableLayoutPanel();
      this.uc_PollingStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatus();
      this.tlp_DetailsLeft = new System.Windows.Forms.TableLayoutPanel();
      this.p_OnlineStatus = new System.Windows.Forms.Panel();
      this.uc_OnlineStatus = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcOnlineStatus();
      this.uc_ControlPointStatistics = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics();
      this.uc_LocalityInfo = new Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcCOMLocalityInfo();
      this.tlp_Locality.SuspendLayout();
      this.tlp_DetailsLeft.SuspendLayout();
      this.p_OnlineStatus.SuspendLayout();
      this.SuspendLayout();
      // 
      // tlp_Locality
      // 
      this.tlp_Locality.AutoSize = true;
      this.tlp_Locality.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlp_Locality.ColumnCount = 2;
      this.tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlp_Locality.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlp_Locality.Controls.Add(this.uc_PollingStatus, 0, 0);
      this.tlp_Locality.Controls.Add(this.tlp_DetailsLeft, 0, 1);
      this.tlp_Locality.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlp_Locality.Location = new System.Drawing.Point(0, 0);
      this.tlp_Locality.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_Locality.Name = "tlp_Locality";
      this.tlp_Locality.Padding = new System.Windows.Forms.Padding(11);
      this.tlp_Locality.RowCount = 3;
      this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlp_Locality.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tlp_Locality.Size = new System.Drawing.Size(755, 442);
      this.tlp_Locality.TabIndex = 0;
      // 
      // uc_PollingStatus
      // 
      this.uc_PollingStatus.AutoSize = true;
      this.uc_PollingStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlp_Locality.SetColumnSpan(this.uc_PollingStatus, 2);
      this.uc_PollingStatus.Location = new System.Drawing.Point(11, 11);
      this.uc_PollingStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
      this.uc_PollingStatus.Name = "uc_PollingStatus";
      this.uc_PollingStatus.Size = new System.Drawing.Size(733, 117);
      this.uc_PollingStatus.TabIndex = 2;
      // 
      // tlp_DetailsLeft
      // 
      this.tlp_DetailsLeft.AutoSize = true;
      this.tlp_DetailsLeft.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tlp_DetailsLeft.ColumnCount = 1;
      this.tlp_DetailsLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tlp_DetailsLeft.Controls.Add(this.p_OnlineStatus, 0, 0);
      this.tlp_DetailsLeft.Controls.Add(this.uc_LocalityInfo, 0, 1);
      this.tlp_DetailsLeft.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlp_DetailsLeft.Location = new System.Drawing.Point(11, 139);
      this.tlp_DetailsLeft.Margin = new System.Windows.Forms.Padding(0);
      this.tlp_DetailsLeft.Name = "tlp_DetailsLeft";
      this.tlp_DetailsLeft.RowCount = 2;
      this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlp_DetailsLeft.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tlp_DetailsLeft.Size = new System.Drawing.Size(314, 292);
      this.tlp_DetailsLeft.TabIndex = 3;
      // 
      // p_OnlineStatus
      // 
      this.p_OnlineStatus.AutoSize = true;
      this.p_OnlineStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.p_OnlineStatus.Controls.Add(this.uc_OnlineStatus);
      this.p_OnlineStatus.Controls.Add(this.uc_ControlPointStatistics);
      this.p_OnlineStatus.Location = new System.Drawing.Point(0, 0);
      this.p_OnlineStatus.Margin = new System.Windows.Forms.Padding(0, 0, 0, 11);
      this.p_OnlineStatus.Name = "p_OnlineStatus";
      this.p_OnlineStatus.Size = new System.Drawing.Size(314, 194);
      this.p_OnlineStatus.TabIndex = 4;
      // 
      // uc_OnlineStatus
      // 
      this.uc_OnlineStatus.AutoSize = true;
      this.uc_OnlineStatus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.uc_OnlineStatus.IsPolled = false;
      this.uc_OnlineStatus.Location = new System.Drawing.Point(0, 0);
      this.uc_OnlineStatus.Margin = new System.Windows.Forms.Padding(0);
      this.uc_OnlineStatus.Name = "uc_OnlineStatus";
      this.uc_OnlineStatus.Size = new System.Drawing.Size(314, 87);
      this.uc_OnlineStatus.TabIndex = 0;
      this.uc_OnlineStatus.ChangePollingState += new System.Action<bool>(this.UIOnChangePollingState);
      // 
      // uc_ControlPointStatistics
      // 
      this.uc_ControlPointStatistics.AutoSize = true;
      this.uc_ControlPointStatistics.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.uc_ControlPointStatistics.HeaderVisible = false;
      this.uc_ControlPointStatistics.Location = new System.Drawing.Point(0, 79);
      this.uc_ControlPointStatistics.Margin = new System.Windows.Forms.Padding(0);
      this.uc_ControlPointStatistics.Name = "uc_ControlPointStatistics";
      this.uc_ControlPointStatistics.ObjectType = Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl.dcPollingStatistics.PollingObjectType.ControlPoint;
      this.uc_ControlPointStatistics.Size = new System.Drawing.Size(314, 115);
      this.uc_ControlPointStatistics.TabIndex = 1;
      // 
      // uc_LocalityInfo
      // 
      this.uc_LocalityInfo.AutoSize = true;
      this.uc_LocalityInfo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.uc_LocalityInfo.Location = new System.Drawing.Point(0, 205);
      this.uc_LocalityInfo.Margin = new System.Windows.Forms.Padding(0);
      this.uc_LocalityInfo.Name = "uc_LocalityInfo";
      this.uc_LocalityInfo.Size = new System.Drawing.Size(314, 87);
      this.uc_LocalityInfo.TabIndex = 5;
      // 
      // DWLocalityCOM
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.tlp_Locality);
      this.Name = "DWLocalityCOM";
      this.Size = new System.Drawing.Size(755, 442);
      this.tlp_Locality.ResumeLayout(false);
      this.tlp_Locality.PerformLayout();
      this.tlp_DetailsLeft.ResumeLayout(false);
      this.tlp_DetailsLeft.PerformLayout();
      this.p_OnlineStatus.ResumeLayout(false);
      this.p_OnlineStatus.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlp_Locality;
    private dcPollingStatus uc_PollingStatus;
    private System.Windows.Forms.Panel p_OnlineStatus;
    private dcOnlineStatus uc_OnlineStatus;
    private dcPollingStatistics uc_ControlPointStatistics;
    private dcCOMLocalityInfo uc_LocalityInfo;
    private System.Windows.Forms.TableLayoutPanel tlp_DetailsLeft;
  }
}
