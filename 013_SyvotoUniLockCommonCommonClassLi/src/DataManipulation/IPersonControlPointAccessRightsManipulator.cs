/*
 * Declares read-only access to persons' direct access rights, for all persons or for one person,
 * returned as enumerables.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IPersonControlPointAccessRightsManipulator
    {
        #region Methods: Public

        UniLockDBResult LoadAll(out IEnumerable<dbPersonDirectAccessRight> accessRights);

        /// <summary>
        /// The person OID is a ulong here, not the long used elsewhere in these interfaces.
        /// </summary>
        UniLockDBResult LoadForPerson(ulong personOid, out IEnumerable<dbPersonDirectAccessRight> accessRights);

        #endregion
    }
}
