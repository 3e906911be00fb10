using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.ActivityLog;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Picks the control point whose reader a key is read at. LastLogNumber is the newest log
    /// entry when the dialog opened, so only keys presented at the reader from then on are taken.
    /// </summary>
    public partial class KeycodeFromKPunkt : Form
    {
        private List<KeyValuePair<long, string>> m_ControlPoints = new List<KeyValuePair<long, string>>();

        public KeycodeFromKPunkt()
        {
            InitializeComponent();
        }

        public long KPunktOID { get; private set; }

        public string KPunktName { get; private set; }

        /// <summary>Id of the newest log entry when the dialog opened; key readings after it count.</summary>
        public long LastLogNumber { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            List<LDLogEntryId> logs;
            var result = ULServiceClient.UniqueInstance.Data.LoadBufferedActivityLogs(out logs);
            if (result.IsOkOrEmptyResult && logs != null)
                LastLogNumber = logs.Where(l => l.Value != null).Select(l => l.Value.Oid).DefaultIfEmpty(0).Max();
            else
                SyvotoTrace.Tracer.TraceWarning("KeycodeFromKPunkt::OnLoad  LoadBufferedActivityLogs  {0}", result);

            dbOIDDictionary controlPoints;
            if (ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out controlPoints, UniLockObjectType.ControlPoint).IsOk && controlPoints != null)
                m_ControlPoints = controlPoints.Elements.OrderBy(c => c.Value).ToList();

            cbxControlPoints.Items.AddRange(m_ControlPoints.Select(c => (object)c.Value).ToArray());
            if (cbxControlPoints.Items.Count > 0)
                cbxControlPoints.SelectedIndex = 0;
            btnOk.Enabled = cbxControlPoints.Items.Count > 0;
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            if (cbxControlPoints.SelectedIndex < 0)
                return;

            KPunktOID = m_ControlPoints[cbxControlPoints.SelectedIndex].Key;
            KPunktName = m_ControlPoints[cbxControlPoints.SelectedIndex].Value;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
