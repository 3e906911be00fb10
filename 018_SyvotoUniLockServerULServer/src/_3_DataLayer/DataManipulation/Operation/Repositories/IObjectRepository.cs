using System.Collections.Generic;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories
{
    /// <summary>
    /// Interface for repositories who want to obtain object identifiers
    /// </summary>
    public interface IObjectRepository
    {
        /// <summary>
        /// Function will obtain a dictionary with oid as key, and name as value,
        /// this for quick reference in get functions
        /// </summary>
        UniLockDBResult GetOidDictionary(out dbOIDDictionary oidDictionary);

        /// <summary>
        /// Function will obtain a dictionary with guid as key, and name as value,
        /// this for quick reference in get functions
        /// </summary>
        UniLockDBResult GetGuidDictionary(out Dictionary<System.Guid, string> guidDictionary);

        /// <summary>
        /// Function will obtain a list of <see cref="ObjectIdentifiers"/> for the specific object type.
        /// Oid is unique for each object and should be used whenever possible, but name can also
        /// be used to obtain a unique object.
        /// </summary>
        UniLockDBResult GetObjectIdentifiers(out IEnumerable<ObjectIdentifiers> identifierList);

        /// <summary>
        /// Function will mark an object as deleted in the database,
        /// it is importent to note that the object will still be there 
        /// and will not actually be deleted.
        /// </summary>
        UniLockDBResult Delete(long objectId);

        /// <summary>
        /// Function to get the name of a specific object,
        /// the name will be outed as a string.
        /// </summary>
        UniLockDBResult GetName(out string name, long objectId);

        /// <summary>
        /// Function is used to validate the name, to make sure that it obeies 
        /// the naming rules, as to not cause error and keep an order
        /// </summary>
        UniLockDBResult IsNameValid(long objectId, string name);

        /// <summary>
        /// Get the amount of Object in the database.
        /// </summary>
        UniLockDBResult GetObjectCount(out int objectCount);
    }
}
