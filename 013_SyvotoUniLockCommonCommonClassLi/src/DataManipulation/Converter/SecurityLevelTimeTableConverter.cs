/*
 * Saves a security level timetable through the data service given at construction and returns the
 * service's result code. The OID that the service reports is written back onto the timetable
 * passed in.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class SecurityLevelTimeTableConverter : ISecurityLevelTimetableManipulator,IManipulatorNotifications
    {
        readonly Interfaces.ServiceContracts.IDataService m_DataService;
        public SecurityLevelTimeTableConverter(Interfaces.ServiceContracts.IDataService dataService)
        {
            m_DataService = dataService;
        }
        public UniLockDBResult Save(SecurityTimetable securityTimetable, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            long id;
            var result = m_DataService.SaveResultFromEdit_SecurityLevelTimeTable(sessionInfo, securityTimetable, out id, saveToLog, showLog);
            // Set regardless of the result code, so the timetable takes whatever value the service
            // put in the out variable, including after a failed save.
            securityTimetable.OID = id;
            return result;
        }
    }
}
