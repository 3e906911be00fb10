/*
 * Reads control-point data through the injected factory and opens a new data context for each
 * call, disposing it when the call ends. Both methods return their data through out parameters
 * together with a UniLockDBResult that starts as Error and becomes OK only on success. An
 * EntityException is traced and turns into an Error result. Other exceptions are not caught and
 * reach the caller. The out values are set before the query runs, so callers always receive a
 * defined value, which is false or an empty list on failure.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.Entity;
using Syvoto.UniLock.Common.CommonClassLib.DAS;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Factory;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.ControlPoint
{
    public class ControlPointRepository : IControlPointRepository
    {
        private readonly IDataLayerOperationFactory m_DatabaseProvider;

        /// <summary>
        /// The factory is stored without a null check; a null factory fails on first use.
        /// </summary>
        public ControlPointRepository(IDataLayerOperationFactory databaseProvider)
        {
            this.m_DatabaseProvider = databaseProvider;
        }

        /// <summary>
        /// Returns OK only when a control point with this OID exists and its PollingAktiv column is
        /// not null. A missing row and a null column both return Error, with isPollingActive left
        /// false.
        /// </summary>
        public UniLockDBResult LoadIsPollingActive(long controlPointOid, out bool isPollingActive)
        {
            var loadResult = UniLockDBResult.Error;
            isPollingActive = false;
            try
            {
                using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
                {
                    // Only the nullable column is projected, so FirstOrDefault gives null when no
                    // row matches. AsNoTracking fits because nothing is written back.
                    var pollingActive = context.ControlPoints.AsNoTracking().Where(x => x.OID == controlPointOid).Select(x => x.PollingAktiv).FirstOrDefault();
                    if (pollingActive.HasValue)
                    {
                        loadResult = UniLockDBResult.OK;
                        isPollingActive = pollingActive.Value;
                    }
                }
            }
            catch (EntityException exc)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(exc.ToString());
            }
            
            return loadResult;
        }

        /// <summary>
        /// Yields pairs of control-point name and DAS group OID for alarm setups of type DAS.
        /// </summary>
        public UniLockDBResult LoadControlPointDasGroupRelations(out List<ControlPointDASRelation> controlPointDasRelations)
        {
            var loadResult = UniLockDBResult.Error;
            controlPointDasRelations = new List<ControlPointDASRelation>();
            try
            {
                using (var context = this.m_DatabaseProvider.GetUniLockDataContext())
                {
                    // This is an inner join, so control points without an alarm setup are left
                    // out. A control point with several DAS setups yields one row per setup. The
                    // DASType filter runs in the database.
                    var data = context.ControlPoints.Join(context.ControlPointAlarmSetup, 
                        controlPoint => controlPoint.OID, 
                        alarmSetup => alarmSetup.KPunkt_OID, 
                        (controlPoint,alarmSetup) => new
                        {
                            Navn = controlPoint.Navn,
                            DASGruppe_OID = alarmSetup.DASGruppe_OID,
                            DASType = alarmSetup.DASType
                        }).Where(res => res.DASType == (byte)DASType.DAS);

                    // The query runs here, during enumeration inside the try block, so a failing
                    // query is caught. A failure partway through can leave earlier relations in
                    // the out list.
                    foreach (var line in data)
                    {
                        // Setups with a null or zero DAS group are skipped.
                        if (line.DASGruppe_OID.HasValue && line.DASGruppe_OID != 0)
                        {
                            controlPointDasRelations.Add(new ControlPointDASRelation(line.Navn, line.DASGruppe_OID.Value));
                        }
                    }
                    // OK even when no relation matched and the list is empty.
                    loadResult = UniLockDBResult.OK;
                }
            }
            catch (EntityException exc)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(exc.ToString());
            }

            return loadResult;
        }
    }
}
