/*
 * Moves the persons in SelectedPeopleList into one area chosen from a name-sorted drop-down.
 * OnLoad fills the drop-down from the service and preselects the first area. BtnOkClick sends
 * three things to MovePeople: the persons' OIDs, the target area's OID, and every other area those
 * persons are registered in. Success closes the dialog with DialogResult.OK; failure traces, shows
 * an error and stays open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Area.ViewModel;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.UniLock.Common.UnilockCommonResources;

namespace Syvoto.UniLock.AdgangsEditor.Area.Dialogs
{
    /// <summary>
    /// Moves the chosen persons into one area: the server's area monitoring puts them in the
    /// chosen area and takes them out of the other areas they are registered in.
    /// </summary>
    public partial class MovePerson : Form
    {
        /// <summary>
        /// Aligned index for index with cbxAreas.Items, so SelectedIndex picks the target area.
        /// </summary>
        private List<LDAreaSummary> m_Areas = new List<LDAreaSummary>();

        public MovePerson()
        {
            InitializeComponent();
        }

        /// <summary>The persons to move.</summary>
        public List<AreaMonitoringPersonViewModel> SelectedPeopleList { get; set; } = new List<AreaMonitoringPersonViewModel>();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblInfo.Text = string.Format("Flyt {0} person(er) til området:", SelectedPeopleList.Count);

            List<LDAreaSummary> areas;
            var result = ULServiceClient.UniqueInstance.Data.Load_LDAreaOverviews(out areas);
            if (!result.IsOkOrEmptyResult)
                SyvotoTrace.Tracer.TraceWarning("MovePerson::OnLoad  UniLockDBResult  {0}", result);

            m_Areas = (areas ?? new List<LDAreaSummary>()).OrderBy(a => a.Name).ToList();
            // Only names are added, so two areas with the same name remain separate entries, still
            // told apart by index.
            cbxAreas.Items.AddRange(m_Areas.Select(a => (object)a.Name).ToArray());
            if (cbxAreas.Items.Count > 0)
                cbxAreas.SelectedIndex = 0;
            // OK needs at least one person and at least one area.
            btnOk.Enabled = SelectedPeopleList.Count > 0 && m_Areas.Count > 0;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // Returns without action when no area is selected.
            if (cbxAreas.SelectedIndex < 0)
                return;

            // targetOid is both the single destination and the one area excluded from removal. For
            // example, persons registered in areas 5, 7 and 7, 9, moved to 7, give removeFrom [5,
            // 9]. Persons with no SourceObject or AreaRelations add nothing to removeFrom.
            var targetOid = m_Areas[cbxAreas.SelectedIndex].OID;
            // The persons leave every area they are registered in, apart from the target.
            var removeFrom = SelectedPeopleList.Where(p => p.SourceObject?.AreaRelations != null)
                                               .SelectMany(p => p.SourceObject.AreaRelations.Keys)
                                               .Where(oid => oid != targetOid)
                                               .Distinct()
                                               .ToList();

            // Every selected person's OID is sent, including persons whose area relations are
            // unknown. The target is wrapped in a single-element list.
            var result = ULServiceClient.UniqueInstance.Data.MovePeople(SelectedPeopleList.Select(p => p.OID).ToList(), new List<long> { targetOid }, removeFrom, OperatorSession.SessionInfo);
            if (!result.IsOk)
            {
                // The target area OID is traced with the failed result.
                SyvotoTrace.Tracer.TraceWarning("MovePerson::BtnOkClick  area={0}  UniLockDBResult  {1}", targetOid, result);
                MessageBox.Show(this, UnilockResources.ERROR_DURING_OPERATION, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
