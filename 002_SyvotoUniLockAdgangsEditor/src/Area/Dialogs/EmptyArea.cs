/*
 * Asks the operator to confirm emptying the single area given in LdAreaSummary, showing its name
 * and the number of persons in it. On confirmation it sends that area's OID to EmptyAreas with the
 * operator session. Success closes the dialog with DialogResult.OK. Failure traces the OID, shows
 * an error and leaves the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Area.Dialogs
{
    /// <summary>
    /// Empties the area the area view shows: after the operator confirms, the server's area
    /// monitoring takes every person out of it.
    /// </summary>
    public partial class EmptyArea : Form
    {
        public EmptyArea()
        {
            InitializeComponent();
        }

        /// <summary>The area to empty.</summary>
        public LDAreaSummary LdAreaSummary { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblInfo.Text = LdAreaSummary == null
                ? string.Empty
                : string.Format("Området '{0}' har {1} person(er). Skal alle fjernes fra området?", LdAreaSummary.Name, LdAreaSummary.TotalPersonsInArea);
            // Without an area the text stays empty and OK is disabled.
            btnOk.Enabled = LdAreaSummary != null;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // EmptyAreas takes a list, so the one OID is wrapped in a single-element list.
            var result = ULServiceClient.UniqueInstance.Data.EmptyAreas(new List<long> { LdAreaSummary.OID }, OperatorSession.SessionInfo);
            if (!result.IsOk)
            {
                // The area OID is traced with the failed result, so the log shows which area
                // failed to empty.
                SyvotoTrace.Tracer.TraceWarning("EmptyArea::BtnOkClick  area={0}  UniLockDBResult  {1}", LdAreaSummary.OID, result);
                MessageBox.Show(this, UnilockResources.ERROR_DURING_OPERATION, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
