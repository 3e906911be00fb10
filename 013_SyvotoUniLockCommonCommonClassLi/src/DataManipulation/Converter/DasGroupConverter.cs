/*
 * Saves a DAS group together with its alarm setup and optional group number through the shared
 * IDataService. It then writes the object id reported by the service back into the group object.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class DasGroupConverter : IDASGroupManipulator
    {
        private readonly IDataService m_DataService;

        public DasGroupConverter(IDataService dataService)
        {
            m_DataService = dataService;
        }

        /// <summary>
        /// groupNumber is nullable and is passed through as it is. saveToLog and showLog default to
        /// true.
        /// </summary>
        public UniLockDBResult Save(dbDASGroup dasGroup, dbAlarmSetup alarmSetup, byte? groupNumber, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            long oid;
            var result = m_DataService.SaveResultFromEdit_DASGruppe(sessionInfo, dasGroup, alarmSetup, out oid,
                                                                    groupNumber, saveToLog, showLog);

            // The returned id replaces dasGroup.OID even when result reports a failure, because
            // result is not inspected here.
            dasGroup.OID = oid;
            return result;

        }
    }
}
