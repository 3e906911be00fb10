/*
 * Finishes GatewayConverter's explicit IGatewayManipulator implementation. Load and LoadAll
 * forward to m_DataService; each other member throws the exception from
 * ClientConverter.NotAvailable, so its caller gets no result code.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// The manipulator operations that the client's data service does not carry; the import on
    /// the client uses only the others.
    /// </summary>
    public partial class GatewayConverter
    {
        /// <summary>
        /// LoadForEdit_Locality takes the oid first and returns the control point list second. The
        /// forward therefore moves gatewayOid to the front and controlPoints from last to second
        /// place; the other outputs keep their order.
        /// </summary>
        UniLockDBResult IGatewayManipulator.Load(out Gateway locality, out GatewayConnector localityConnection, out ModemSetup modemSetting, out DomainEncryptionAccessCode encryptionAccessCode, out List<dbListCustomData> controlPoints, long gatewayOid) => m_DataService.LoadForEdit_Locality(gatewayOid, out locality, out controlPoints, out localityConnection, out modemSetting, out encryptionAccessCode);
        UniLockDBResult IGatewayManipulator.LoadAll(out List<Gateway> allGateways) => m_DataService.LoadAllGateways(out allGateways);
        /// <summary>
        /// Throws even though it only reads a name, so no result code or name comes back.
        /// </summary>
        UniLockDBResult IGatewayManipulator.LoadNameFromOid(long gatewayOid, out string name) => throw ClientConverter.NotAvailable();
        UniLockDBResult IGatewayManipulator.ChangeCV72Version(long gatewayOid, CV72Version version, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw ClientConverter.NotAvailable();
        UniLockDBResult IGatewayManipulator.Delete(long gatewayOid, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw ClientConverter.NotAvailable();
        UniLockDBResult IGatewayManipulator.LoadAllDictionary(out dbOIDDictionary gatewayDictionary) => throw ClientConverter.NotAvailable();
        UniLockDBResult IGatewayManipulator.PerformSearch(string searchString, out dbOIDDictionary searchResult) => throw ClientConverter.NotAvailable();
    }
}
