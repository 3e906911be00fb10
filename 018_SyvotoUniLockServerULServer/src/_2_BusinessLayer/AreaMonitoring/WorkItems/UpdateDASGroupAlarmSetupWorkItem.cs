/*
 * Applies a changed DAS group alarm setup to the model's group DAS map, keyed by the OID property
 * rather than by the setup's own OID. If the setup has an area, OID is mapped to it; otherwise the
 * entry is removed.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    internal class UpdateDASGroupAlarmSetupWorkItem : IWorkItem
    {
        public long OID { get; set; }
        public dbAlarmSetup AlarmSetup { get; set; }

        public void ProcessModelChange(ModelContainer model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            if (AlarmSetup.Area_OID.HasValue)
            {
                model.GroupDasAreaDictionary[OID] = AlarmSetup.Area_OID.Value;
            }
            else
            {
                model.GroupDasAreaDictionary.Remove(OID);
            }
        }
    }
}
