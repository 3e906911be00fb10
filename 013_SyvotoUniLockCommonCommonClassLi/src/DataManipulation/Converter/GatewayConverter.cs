/*
 * Saves a gateway through IDataService, together with its connector, modem setup and domain
 * encryption access code. Afterwards the gateway object carries the object id that the service
 * reported, so the caller's instance can be used in later calls without reloading it. The class
 * offers no load operation.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class GatewayConverter : IGatewayManipulator
    {
        private readonly IDataService m_DataService;

        public GatewayConverter(IDataService dataService)
        {
            m_DataService = dataService;
        }

        /// <summary>
        /// All four domain objects go to the service in a single call. saveToLog and showLog
        /// default to true.
        /// </summary>
        public UniLockDBResult Save(Gateway gateway,
                                    GatewayConnector gatewayConnector,
                                    ModemSetup modemSetting,
                                    DomainEncryptionAccessCode encryptionAccessCode,
                                    dbSessionInfo sessionInfo,
                                    bool saveToLog = true,
                                    bool showLog = true)
        {
            long oid;
            // Although this method saves a gateway, the service method it calls is
            // SaveResultFromEdit_Locality. sessionInfo comes first in that call, and the id comes
            // back through out oid.
            var result = m_DataService.SaveResultFromEdit_Locality(sessionInfo,
                                                                   gateway,
                                                                   gatewayConnector,
                                                                   modemSetting,
                                                                   encryptionAccessCode,
                                                                   out oid,
                                                                   saveToLog, showLog);
            // The gateway's OID is overwritten with the id from the service whether or not result
            // signals success.
            gateway.OID = oid;
            return result;
        }
    }
}
