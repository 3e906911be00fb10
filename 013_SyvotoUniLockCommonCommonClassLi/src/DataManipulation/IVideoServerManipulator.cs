/*
 * Contract for dbVideoServer records: Save stores a server under a dbSessionInfo and hands back
 * its OID, and Load reads one by that OID.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface IVideoServerManipulator
  {
    UniLockDBResult Save(out long videoServerOid, dbVideoServer videoServer, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
    UniLockDBResult Load(long videoServerOid, out dbVideoServer videoServer);
  }
}
