using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.Types.TreeNodeInfo;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// These calls return bool instead of UniLockDBResult, so callers learn only success or
    /// failure, without error detail.
    /// </summary>
    public interface IPollerObjectsManipulator
    {
        /// <summary>
        /// Loads the treeNodeInfo list to display in the Gateway || Locality configuration form,
        /// where each list element contains the text, the type and the oid of an object.
        /// </summary>
        /// <param name="treeNodeInfoList">The object data read out of the database for the Poller server configuration trees</param>
        /// <returns>Whether the load succeeded</returns>
        bool LoadTreeNodeInfoList(out List<PLTreeNodeInfo> treeNodeInfoList);

        /// <summary>
        /// Reads the gateway configuration data row for display on a data sheet in the Gateway / Locality configuration 
        /// </summary>
        /// <param name="objectOid">The object oid of which to read the data</param>
        /// <param name="pollerObject">The object data read</param>
        /// <returns>Whether the load succeeded.</returns>
        bool LoadPollerObject(long objectOid, out PLPollerObject pollerObject);

        /// <summary>
        /// Returns void, so no outcome is reported. This applies to ResetPingTimes too, and both
        /// act on a single object oid.
        /// </summary>
        void ResetCallStatistics(long objectOid);

        void ResetPingTimes(long objectOid);
    }
}
