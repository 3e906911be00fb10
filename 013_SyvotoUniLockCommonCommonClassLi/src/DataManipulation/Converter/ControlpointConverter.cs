/*
 * Implements the control-point manipulator as a thin pass-through to IDataService. Save sends a
 * control point to a single service call together with its log setting, its timetable and
 * condition maps, its alarm setup and its forced security level settings. It then stores the
 * returned object id on the control point. Load fetches the same group of objects through one
 * service call. The class keeps no state apart from the service reference.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;


namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class ControlpointConverter : IControlpointManipulator
    {
        /// <summary>
        /// Set once by the constructor and used by both Save and Load.
        /// </summary>
        private readonly IDataService m_DataService;

        public ControlpointConverter(IDataService dataService)
        {
            m_DataService = dataService;
        }

        /// <summary>
        /// Reorders the arguments for the service, which takes sessionInfo first and returns the
        /// new id through an out parameter. saveToLog and showLog default to true and are passed
        /// through unchanged.
        /// </summary>
        public UniLockDBResult Save(dbKPunkt controlpoint,
                                    dbLogOpsaetning logSetting,
                                    Dictionary<ushort, long> logSettingTimetables,
                                    Dictionary<ushort, long> logSettingConditions,
                                    dbAlarmSetup alarmSetup,
                                    List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings,
                                    dbSessionInfo sessionInfo,
                                    bool saveToLog = true,
                                    bool showLog = true)
        {
            long oid;
            var result = m_DataService.SaveResultFromEdit_KPunkter(sessionInfo, controlpoint, logSetting,
                                                                   logSettingTimetables, logSettingConditions, alarmSetup, forcedSecurityLevelSettings,
                                                                   out oid, saveToLog, showLog);

            // C# requires the service to assign its out parameter, so oid always holds a value
            // here. It is copied back without looking at result, so callers should check result
            // before relying on controlpoint.OID.
            controlpoint.OID = oid;
            return result;
        }

        /// <summary>
        /// identificationField is an object, and its meaning depends on uniqueField, which defaults
        /// to DaoUniqueField.Oid. Every out value is exactly what LoadForEdit_KPunkter assigns.
        /// </summary>
        public UniLockDBResult Load(out dbKPunkt controlPoint,
                                    out dbLogOpsaetning logSetting,
                                    out Dictionary<ushort, long> logSettingTimetables,
                                    out Dictionary<ushort, long> logSettingConditions,
                                    out dbAlarmSetup alarmSetup,
                                    out List<dbForcedSecurityLevelSetup> forcedSecurityLevelSettings,
                                    object identificationField,
                                    DaoUniqueField uniqueField = DaoUniqueField.Oid)
        {
            return m_DataService.LoadForEdit_KPunkter(identificationField, out controlPoint, out logSetting,
                                                      out logSettingTimetables, out logSettingConditions, out alarmSetup, out forcedSecurityLevelSettings,
                                                      uniqueField);
        }
    }
}
