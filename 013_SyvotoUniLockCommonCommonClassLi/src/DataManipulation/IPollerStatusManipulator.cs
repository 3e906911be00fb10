/*
 * Declares storing and loading the poller status, either from a status number and polling flags or
 * from a whole dbPollerStatus record.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IPollerStatusManipulator
    {
        /// <summary>
        /// Polling being active and user polling being active are kept as two separate flags.
        /// </summary>
        UniLockDBResult SavePollingState(PollerStatusEnum statusNumber, bool pollingActive, bool userPollingActive);

        UniLockDBResult SavePollingState(dbPollerStatus pollerStatus);

        UniLockDBResult Load(out dbPollerStatus pollerStatus);
    }
}
