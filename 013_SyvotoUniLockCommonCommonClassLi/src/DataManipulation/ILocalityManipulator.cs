/*
 * Saves or loads a locality together with its connection, modem setting and security record in one
 * call, and changes a locality's CV72 version. Loading also returns a list of custom data entries
 * as controlpoints.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface ILocalityManipulator
    {
        /// <summary>
        /// saveToLog and showLog default to true, so callers that leave them out get both
        /// behaviours.
        /// </summary>
        UniLockDBResult Save(dbLokalitet locality, dbLokalitetsForbindelse localityConnection, dbModemOpsaetning modemSetting, dbSecurityV2 securityV2, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
        UniLockDBResult Load(out dbLokalitet locality, out dbLokalitetsForbindelse localityConnection, out dbModemOpsaetning modemSetting, out dbSecurityV2 securityV2, out List<dbListCustomData> controlpoints, long localityOid);
        UniLockDBResult ChangeCV72Version(long localityOid, CV72Version version, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
    }
}
