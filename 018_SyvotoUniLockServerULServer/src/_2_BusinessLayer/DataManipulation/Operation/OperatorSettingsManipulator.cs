/*
 * Saves and loads an operator's settings, keyed by the OID of the operator session configuration
 * that belongs to the caller's database session. Each public method first resolves that
 * configuration through the session-configurations manipulator. Only on an OK result does it pass
 * the configuration's OID to the settings repository. Any exception is turned into a
 * critical-severity failure result and traced, so callers get a UniLockDBResult back instead of an
 * exception.
 */
using System;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class OperatorSettingsManipulator : IOperatorSettingsManipulator
    {
        private readonly IOperatorSettingsRepository m_OperatorSettingsRepository;
        private readonly IOperatorSessionConfigurationsManipulator m_SessionConfigurationsManipulator;

        public OperatorSettingsManipulator(
            IOperatorSettingsRepository operatorSettingsRepository,
            IOperatorSessionConfigurationsManipulator sessionConfigurationsManipulator)
        {
            // Null dependencies fail here at construction rather than later on the first Save or
            // Load.
            m_OperatorSettingsRepository = operatorSettingsRepository ?? throw new ArgumentNullException(nameof(operatorSettingsRepository));
            m_SessionConfigurationsManipulator = sessionConfigurationsManipulator ?? throw new ArgumentNullException(nameof(sessionConfigurationsManipulator));
        }

        public UniLockDBResult Save(OperatorSettings operatorSettings, dbSessionInfo sessionInfo)
        {
            UniLockDBResult retVal;
            try {
                // The lookup result is kept in retVal, so a failed lookup is returned unchanged
                // and the repository is never called.
                retVal = m_SessionConfigurationsManipulator.Load(sessionInfo, out OperatorSessionConfiguration sessionConfigurationses);
                if (retVal.IsOk)
                {
                    // The repository's result replaces the OK lookup result and becomes what the
                    // caller sees.
                    retVal = m_OperatorSettingsRepository.Save(sessionConfigurationses.OID, operatorSettings);
                }
            }
            catch (Exception ex) {
                var infoFac = new PersistenceFactories(true);
                // The exception is wrapped into a failed result for the operatorsettings object
                // type, marked Critical, instead of being rethrown.
                retVal = infoFac.UniLockDbResult.Get(ex, UniLockDBResultEnums.Database_Persist_Fail,
                                                     PersistenceInfo.PersistenceAction.SaveData,
                                                     infoFac.ObjectInfo.Get(UniLockObjectType.operatorsettings),
                                                     FunctionFailSeverity.Critical);
                // The full exception text is traced because the returned result is the only thing
                // the caller receives.
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return retVal;
        }

        public UniLockDBResult Load(int windowNumber,long? instanceId, dbSessionInfo sessionInfo, out OperatorSettings operatorSettings)
        {
            // Cleared first so the out value stays null when the configuration lookup fails or
            // throws before the repository call.
            operatorSettings = null;
            UniLockDBResult retVal;
            try {
                retVal = m_SessionConfigurationsManipulator.Load(sessionInfo, out OperatorSessionConfiguration sessionConfigurationses);
                if (retVal.IsOk)
                {
                    // The window number and instance id select settings within that configuration;
                    // a null instanceId is passed through to the repository unchanged.
                    retVal = m_OperatorSettingsRepository.Load(sessionConfigurationses.OID, windowNumber, instanceId ,out operatorSettings);
                }
            }
            catch (Exception ex)
            {
                var infoFac = new PersistenceFactories(true);
                // Failures are reported through the same wrapping and tracing as in Save.
                retVal = infoFac.UniLockDbResult.Get(ex, UniLockDBResultEnums.Database_Persist_Fail,
                                                     PersistenceInfo.PersistenceAction.SaveData,
                                                     infoFac.ObjectInfo.Get(UniLockObjectType.operatorsettings),
                                                     FunctionFailSeverity.Critical);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return retVal;
        }
    }
}
