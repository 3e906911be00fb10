/*
 * Declares the gateway contract. A gateway is saved and loaded together with its connector, modem
 * setup and domain encryption access code. Further members list all gateways, look up a name,
 * change the CV72 version, delete a gateway and run a text search. Each member returns a
 * UniLockDBResult.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IGatewayManipulator
    {
        /// <summary>
        /// Save takes four objects, and Load returns the same four plus a list of control point
        /// entries for the gateway oid.
        /// </summary>
        UniLockDBResult Save(Gateway gateway, GatewayConnector gatewayConnector, ModemSetup modemSetting, DomainEncryptionAccessCode encryptionAccessCode, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult Load(out Gateway locality, out GatewayConnector localityConnection,
            out ModemSetup modemSetting, out DomainEncryptionAccessCode encryptionAccessCode, out List<dbListCustomData> controlPoints, long gatewayOid);

        UniLockDBResult LoadAll(out List<Gateway> allGateways);

        UniLockDBResult LoadNameFromOid(long gatewayOid, out string name);

        /// <summary>
        /// Like Save and Delete, this takes session info and defaults both log flags to true.
        /// </summary>
        UniLockDBResult ChangeCV72Version(long gatewayOid, CV72Version version, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
        
        UniLockDBResult Delete(long gatewayOid, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        UniLockDBResult LoadAllDictionary(out dbOIDDictionary gatewayDictionary);

        /// <summary>
        /// Search results come back as a dbOIDDictionary, the same type that LoadAllDictionary
        /// fills.
        /// </summary>
        UniLockDBResult PerformSearch(string searchString, out dbOIDDictionary searchResult);
    }
}
