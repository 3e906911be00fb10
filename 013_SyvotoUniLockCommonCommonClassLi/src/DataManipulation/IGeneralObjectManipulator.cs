/*
 * Declares generic object lookups that work across object types: oid and Guid dictionaries,
 * identifier lists, names and counts.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IGeneralObjectManipulator
    {
        /// <summary>
        /// Every lookup except GetName is selected by a UniLockObjectType. GetName works from a
        /// long oid alone.
        /// </summary>
        UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary, UniLockObjectType objectType);

        UniLockDBResult GetGuidDictionary(out Dictionary<Guid, string> guidDictionary, UniLockObjectType objectType);

        UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList, UniLockObjectType objectType);

        UniLockDBResult GetName(out string name, long oid);

        UniLockDBResult GetObjectCount(out int objectCount, UniLockObjectType objectType);
    }
}
