/*
 * Applies one changed alarm setup to the model's local DAS map. A local DAS setup with an area
 * maps the setup's OID to that area. Any other setup removes its OID, so changing the type or
 * clearing the area drops the mapping.
 */
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using System;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    internal class UpdateControlPointAlarmSetupWorkItem : IWorkItem
    {
        public dbAlarmSetup AlarmSetup { get; set; }

        public void ProcessModelChange(ModelContainer model)
        {
            if (model == null)
                throw new ArgumentNullException(nameof(model));

            if (AlarmSetup.DASType == DASType.Local && AlarmSetup.Area_OID.HasValue)
            {
                model.LocalDASAreaDictionary[AlarmSetup.OID] = AlarmSetup.Area_OID.Value;
            }
            else
            {
                model.LocalDASAreaDictionary.Remove(AlarmSetup.OID);
            }
        }
    }
}
