/*
 * Lists the areas loaded from the service, sorted by name, in a checked list. Every item starts
 * checked and shows the area name and the number of persons in it. On OK, the OIDs of the checked
 * areas go to EmptyAreas together with the operator session. On success the dialog closes with
 * DialogResult.OK; on failure it traces, shows an error and stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Area.Dialogs
{
    /// <summary>
    /// Empties areas: lists every monitored area with the number of persons in it, all chosen at
    /// first, and has the server's area monitoring take everybody out of the chosen ones.
    /// </summary>
    public partial class EmptyAllAreas : Form
    {
        /// <summary>
        /// Its order matches clbAreas.Items index for index. BtnOkClick relies on this to turn
        /// checked positions back into areas.
        /// </summary>
        private List<LDAreaSummary> m_Areas = new List<LDAreaSummary>();

        public EmptyAllAreas()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            List<LDAreaSummary> areas;
            var result = ULServiceClient.UniqueInstance.Data.Load_LDAreaOverviews(out areas);
            // A failed load is only traced. The dialog continues with whatever list came back,
            // which may be empty.
            if (!result.IsOkOrEmptyResult)
                SyvotoTrace.Tracer.TraceWarning("EmptyAllAreas::OnLoad  UniLockDBResult  {0}", result);

            // A null list counts as empty. Sorting before the items are added keeps list positions
            // and m_Areas indices aligned.
            m_Areas = (areas ?? new List<LDAreaSummary>()).OrderBy(a => a.Name).ToList();
            foreach (var area in m_Areas)
                clbAreas.Items.Add(string.Format("{0} ({1})", area.Name, area.TotalPersonsInArea), true);
            // With no areas, the OK button stays disabled.
            btnOk.Enabled = m_Areas.Count > 0;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // Maps checked positions to areas by index. For example, checked indices 0 and 2 give
            // the OIDs of the first and third areas by name.
            var areaOids = clbAreas.CheckedIndices.Cast<int>().Select(i => m_Areas[i].OID).ToList();
            // With nothing checked, the click does nothing and the dialog stays open.
            if (areaOids.Count == 0)
                return;

            var result = ULServiceClient.UniqueInstance.Data.EmptyAreas(areaOids, OperatorSession.SessionInfo);
            if (!result.IsOk)
            {
                SyvotoTrace.Tracer.TraceWarning("EmptyAllAreas::BtnOkClick  UniLockDBResult  {0}", result);
                MessageBox.Show(this, UnilockResources.ERROR_DURING_OPERATION, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
