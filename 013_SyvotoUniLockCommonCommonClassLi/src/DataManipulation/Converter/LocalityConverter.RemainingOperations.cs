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
    public partial class LocalityConverter
    {
        UniLockDBResult ILocalityManipulator.Load(out dbLokalitet locality, out dbLokalitetsForbindelse localityConnection, out dbModemOpsaetning modemSetting, out dbSecurityV2 securityV2, out List<dbListCustomData> controlpoints, long localityOid) => throw ClientConverter.NotAvailable();
        UniLockDBResult ILocalityManipulator.ChangeCV72Version(long localityOid, CV72Version version, dbSessionInfo sessionInfo, bool saveToLog, bool showLog) => throw ClientConverter.NotAvailable();
    }
}
