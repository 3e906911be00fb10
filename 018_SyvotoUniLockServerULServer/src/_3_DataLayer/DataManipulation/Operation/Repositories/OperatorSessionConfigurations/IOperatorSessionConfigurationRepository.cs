using System;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionConfigurations
{
    /// <summary>
    /// Stores session configurations, which can be found by oid or by operator group membership.
    /// </summary>
    public interface IOperatorSessionConfigurationRepository
    {
        UniLockDBResult Save(OperatorSessionConfiguration sessionConfiguration);
        OperatorSessionConfiguration Load(long oid);
        /// <summary>
        /// Finds a configuration through the membership GUID (null finds one without a membership)
        /// and the session info.
        /// </summary>
        OperatorSessionConfiguration LoadByOperatorGroupMembership(
            Guid? membershipGuid, dbSessionInfo sessionInfo);

        OperatorSessionConfiguration LoadAccessStaticstics();
    }
}
