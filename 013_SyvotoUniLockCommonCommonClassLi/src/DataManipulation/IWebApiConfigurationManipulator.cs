/*
 * Contract for the WebApiSetup: delete by Guid, save with a restartServer flag, and load, which
 * returns the result and setup as a tuple rather than through an out parameter. Updated hands
 * listeners the setup.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface IWebApiConfigurationManipulator
  {
    event Action<WebApiSetup> Updated;

    UniLockDBResult Delete(Guid id, dbSessionInfo sessionInfo);
    /// <summary>
    /// Unlike the other Save methods in these contracts, saveToLog and showLog have no defaults
    /// here and must always be passed.
    /// </summary>
    UniLockDBResult Save(WebApiSetup webApiSetup, dbSessionInfo sessionInfo, bool restartServer, bool saveToLog, bool showLog);
    (UniLockDBResult result, WebApiSetup webApiSetup) Load(dbSessionInfo sessionInfo);
  }
}
