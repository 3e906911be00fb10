/*
 * Contract for persisting a poller user account: Save stores a dbPollerUserAccount under a
 * dbSessionInfo, Load finds one by PollerProgramFunction, and PollerUserAccountUpdated hands
 * listeners a PollerUserAccount, which is a different type from the one Save takes.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface IPollerUserAccountManipulator
  {
    event Action<PollerUserAccount> PollerUserAccountUpdated;

    UniLockDBResult Save(dbPollerUserAccount account, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
    UniLockDBResult Load(PollerProgramFunction programFunction, out dbPollerUserAccount account);
  }
}
