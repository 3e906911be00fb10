using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// IGroupManipulatorInternal interface.
    /// </summary>
    internal interface IGroupManipulatorInternal
    {
        /// <summary>
        /// Internal method for save method.
        /// </summary>
        /// <param name="personGroup">The person group.</param>
        /// <param name="persons">The persons.</param>
        /// <param name="controlpointAccessRights">The controlpoint access rights.</param>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="limitGroupMembershipChanges">if set to <c>true</c> [limit group membership changes].</param>
        /// <returns></returns>
        UniLockDBResult SaveInternal(dbPersonGruppe personGroup, Dictionary<long, long> persons, List<dbGroupControlPointAccessRight> controlpointAccessRights, dbSessionInfo sessionInfo, bool limitGroupMembershipChanges = false);
    }
}
