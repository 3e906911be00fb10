/*
 * Contract for a dbWebControl setup whose Load takes no key; Save stores it under a dbSessionInfo,
 * and Updated hands listeners the setup.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface IWebControlSetupManipulator
  {
    event Action<dbWebControl> Updated;

    UniLockDBResult Save(dbWebControl setup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
    UniLockDBResult Load(out dbWebControl setup);
  }
}
