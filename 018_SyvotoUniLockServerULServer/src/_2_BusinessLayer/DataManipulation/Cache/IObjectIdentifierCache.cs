/*
 * Declares lookups that translate between an object's Guid and its long oid and return
 * ObjectIdentifiers records, scoped by UniLockObjectType. Most members need that type, but
 * FromOidToGuid and GetObjectIdentifier also have overloads that take only the oid.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Cache
{
    public interface IObjectIdentifierCache
    {
        ObjectIdentifiers GetById(UniLockObjectType objectType, Guid id);

        ObjectIdentifiers GetById(UniLockObjectType objectType, long id);

        /// <summary>
        /// The flag defaults to true, so callers who want a not-found outcome without throwing must
        /// pass false.
        /// </summary>
        long FromGuidToOid(Guid guid, UniLockObjectType objectType, bool throwNotFound = true);

        /// <summary>
        /// Because this overload takes a nullable type, a caller can pass null when the object type
        /// is not known.
        /// </summary>
        long FromGuidToOid(Guid guid, UniLockObjectType? objectType, bool throwNotFound = true);

        Guid FromOidToGuid(long oid, UniLockObjectType objectType);
        Guid FromOidToGuid(long oid);

        ObjectIdentifiers GetObjectIdentifier(long oid);

        ObjectIdentifiers GetObjectIdentifier(long oid, UniLockObjectType type);

        ObjectIdentifiers GetObjectIdentifier(Guid id, UniLockObjectType type);

        IEnumerable<ObjectIdentifiers> GetObjectIdentifierList(UniLockObjectType objectType);

        /// <summary>
        /// Try forms report a miss through the bool result, with the identifier in the out
        /// parameter.
        /// </summary>
        bool TryGetById(UniLockObjectType objectType, Guid id, out ObjectIdentifiers identifier);

        bool TryGetById(UniLockObjectType objectType, long id, out ObjectIdentifiers identifier);

        int GetResourceListLength(UniLockObjectType objectType);
    }
}
