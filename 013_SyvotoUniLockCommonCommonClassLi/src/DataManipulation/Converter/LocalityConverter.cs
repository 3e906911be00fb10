/*
 * Saves a locality, its connection, modem setup and security record through the data service in
 * one call, then writes the store-assigned OID back onto the locality object.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// Controls save/load of Locality data to underlying store. 
    /// </summary>
    public partial class LocalityConverter : ILocalityManipulator
    {
        readonly IDataService m_DataService;

        public LocalityConverter(IDataService dataService) { m_DataService = dataService; }

        public UniLockDBResult Save(dbLokalitet locality
            , dbLokalitetsForbindelse localityConnection
            , dbModemOpsaetning modemSetting
            , dbSecurityV2 securityV2
            , dbSessionInfo sessionInfo
            , bool saveToLog = true
            , bool showLog = true)
        {
            long oid;
            // The service reports the record's OID through the out parameter; saveToLog and
            // showLog are passed straight through.
            UniLockDBResult result = m_DataService.SaveResultFromEdit_Lokaliteter(sessionInfo, locality, localityConnection, modemSetting, securityV2, out oid, saveToLog, showLog);
            // Set whatever the returned result says, so the locality carries whatever OID the
            // service reported.
            locality.OID = oid;
            return result;
        }
    }
}
