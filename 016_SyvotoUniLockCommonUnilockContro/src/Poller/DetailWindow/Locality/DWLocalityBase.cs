/*
 * Base detail-window control for one polled locality. It holds the current PLPollerObject and
 * pushes it into every nested IDWDetailsControl. At Load it collects those child controls once, so
 * a Datasource set before Load is only stored and is shown when Load runs. OnDataSourceUpdated
 * accepts pushed updates only for the OID in ActiveOID. Polling-state toggles from child views
 * leave through the ChangePollingState event, tagged with the datasource's OID. The update and
 * notify methods trace and swallow exceptions instead of letting them reach the UI thread.
 */
#region << USINGS >>

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailControl;
using Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Interfaces;

#endregion

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow.Locality
{
  public class DWLocalityBase : ULUserControlBase, IDWPollerLocality, IDWPollerBinder
  {
    #region << CONSTRUCTOR >>

    public DWLocalityBase()
    {
      // Kept null until Load, so UpdateAllControls and ClearControls do nothing until the child
      // controls have been collected.
      muc_DetailsControls = null;

      InitializeComponent();

    }

    #endregion

 

    #region << IDWPollerLocality Members >>

    /// <summary>
    /// Carries the object's OID and the requested polling state; it is raised only through
    /// NotifyChangePollingState.
    /// </summary>
    public event Action<long, bool> ChangePollingState;

    /// <summary>
    /// False until a Datasource is assigned. It is also false after Datasource is set to null or to
    /// an update that is not a PLPollerObject. It gates both refreshes and polling notifications.
    /// </summary>
    public bool HasValidData
    {
      get { return this.Datasource != null; }
    }

    #endregion

    #region << IDWPollerBinder Members >>

    private PLPollerObject m_Datasource;

    public PLPollerObject Datasource
    {
      get { return m_Datasource; }
      // Every assignment, including null, triggers a refresh. With null, no child is touched;
      // ClearControls is the separate path that blanks the children.
      set
      {
        this.m_Datasource = value;
        UpdateAllControls();
      }
    }

    /// <summary>
    /// OID of the object this window shows; OnDataSourceUpdated drops updates for any other OID.
    /// </summary>
    public long ActiveOID { get; set; }

    public bool UpdatingWindow { get; set; }

    public virtual void OnDataSourceUpdated(long oid, IPLPollerItem newSource)
    {
      try
      {
        // Example: with ActiveOID 42, an update for OID 17 is ignored and one for 42 replaces
        // Datasource. An update for 42 that is not a PLPollerObject becomes null.
        if (oid == this.ActiveOID)
          this.Datasource = newSource as PLPollerObject;
      }
      catch (Exception _exception)
      {
        SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, _exception.ToString()));
      }
    }

    public virtual void UpdateAllControls()
    {
      // Runs only when there is data and the children have been collected, and every child
      // receives the same Datasource instance. An exception in one child stops the loop for the
      // remaining children and is traced.
      try{if (HasValidData && muc_DetailsControls != null){foreach (IDWDetailsControl _control in muc_DetailsControls){_control.UpdateControls(Datasource);}}}catch (Exception _exception){SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, _exception.ToString()));}    }

    public override  void ClearControls()
    {
      // Blanks every collected child whether or not data is bound; before Load nothing is cleared.
      try{if (muc_DetailsControls != null){foreach (IDWDetailsControl _control in muc_DetailsControls){_control.ClearControls();}}}catch (Exception _exception){SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, _exception.ToString()));}    }

    #endregion

    #region << METHODS PRIVATE >>

    protected void NotifyChangePollingState(bool pollingState)
    {
      // Uses the datasource's own OID, not ActiveOID, and sends nothing when no data is bound.
      try { if (HasValidData) { NotifyChangePollingState(Datasource.OID, pollingState); } }catch (Exception _exception){SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, _exception.ToString()));}
    }

    protected void NotifyChangePollingState(long oid, bool pollingState)
    {
      try{if (ChangePollingState != null){ChangePollingState(oid, pollingState);}}catch (Exception _exception){SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, _exception.ToString()));}
    }

    private void UIOnLoad(object sender, EventArgs e)
    {
      // Child detail controls are searched only once, here, so controls added after Load are not
      // refreshed. The immediate refresh shows any Datasource assigned before Load.
      try { this.muc_DetailsControls = UControlsSearch.GetAll<IDWDetailsControl>(this); this.UpdateAllControls(); }catch (Exception _exception){SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, _exception.ToString()));}
    }

    private IEnumerable<IDWDetailsControl> muc_DetailsControls;

    protected void IPDeviceInfo_OnShowWebPage()
    {
      // Cast datasource to open the device webpage
      PLLocalityCV72 _cv72 = this.Datasource as PLLocalityCV72;
      // Only a CV72 locality has a web page; for any other datasource type the request is silently
      // ignored.
      if (_cv72 == null) return;
      // Other CV72 versions get an information box instead of a browser.
      if (_cv72.CV72Version != Types.DataContracts.Enums.CV72Version.CV72V2)
      {
        UMessageBox.Show(@"Denne funktion er kun tilgængelig for CV72 v2.",UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      IPAddressInfo _address = _cv72.IPAddress;
      if (_address == null) return;
      Process.Start(string.Format("http://{0}:{1}", _address.Hostname, _address.Port));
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
      this.SuspendLayout();
      // 
      // DWLocalityBase
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "DWLocalityBase";
      this.Load += new System.EventHandler(this.UIOnLoad);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
