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
    /// Takes the chosen persons out of the area the area view shows. The server's area
    /// monitoring moves them and logs it; the view follows through its change events.
    /// </summary>
    public partial class RemovePerson : Form
    {
        public RemovePerson()
        {
            InitializeComponent();
        }

        /// <summary>The persons to take out of the area.</summary>
        public List<AreaMonitoringPersonViewModel> PersonList { get; set; } = new List<AreaMonitoringPersonViewModel>();

        /// <summary>The area the persons are taken out of.</summary>
        public LDAreaSummary LdAreaSummary { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblInfo.Text = string.Format("Fjern {0} person(er) fra området '{1}':", PersonList.Count, LdAreaSummary?.Name);
            lbPersons.Items.AddRange(PersonList.Select(p => (object)p.Name).ToArray());
            btnOk.Enabled = PersonList.Count > 0 && LdAreaSummary != null;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            var result = ULServiceClient.UniqueInstance.Data.MovePeople(PersonList.Select(p => p.OID).ToList(), new List<long>(), new List<long> { LdAreaSummary.OID }, OperatorSession.SessionInfo);
            if (!result.IsOk)
            {
                SyvotoTrace.Tracer.TraceWarning("RemovePerson::BtnOkClick  area={0}  UniLockDBResult  {1}", LdAreaSummary.OID, result);
                MessageBox.Show(this, UnilockResources.ERROR_DURING_OPERATION, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
