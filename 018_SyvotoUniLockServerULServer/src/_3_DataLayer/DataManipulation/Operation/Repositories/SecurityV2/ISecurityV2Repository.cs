using System.Collections.Generic;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.SecurityV2
{
    /// <summary>
    /// Stores SecurityV2 setups, each found by its encryption oid.
    /// </summary>
    public interface ISecurityV2Repository
    {
        /// <summary>
        /// Looks a setup up by its encryption oid.
        /// </summary>
        UniLockDBResult Load(long encryptionOid,
            out DomainSecurityV2 securityAccessCode);

        UniLockDBResult LoadAll(out List<DomainSecurityV2> allSecurities);

        /// <summary>
        /// Saves one setup; setups left out of the used set are removed by
        /// DeleteUnusedSecurityOids.
        /// </summary>
        UniLockDBResult Save(DomainSecurityV2 securityV2Setup);

        /// <summary>
        /// Deletes any SecurityV2 setups in the database,
        /// that are not in the list securityUsedOids
        /// </summary>
        void DeleteUnusedSecurityOids(HashSet<long> securityUsedOids);
    }
}
