/*
 * Type-independent contract over dbBaseTypeDOM objects: load one by id or all of one
 * UniLockObjectType, delete by object or by id, run a plain or an advanced search, and empty the
 * database.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface IULObjectManipulator
  {
    UniLockDBResult Load(out dbBaseTypeDOM domObject, long objectId);
    UniLockDBResult LoadAll(out List<dbBaseTypeDOM> domObjects, UniLockObjectType objectType);
    UniLockDBResult Delete(dbBaseTypeDOM domObject, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
    UniLockDBResult Delete(long objectId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

    UniLockDBResult Search(UniLockObjectType objectType, string searchParam, out dbOIDDictionary searchResult);
    /// <summary>
    /// The advanced search takes search strings keyed by a long, plus a map from UniLockObjectType
    /// to a long for the objects to search.
    /// </summary>
    UniLockDBResult AdvancedSearch(Dictionary<long, string> searchParam, Dictionary<UniLockObjectType, long> searchObjects, out dbOIDDictionary searchResult);

    /// <summary>
    /// createDefaultObjects defaults to true, so a call that omits it asks for default objects.
    /// </summary>
    UniLockDBResult EmptyDatabase(dbSessionInfo sessionInfo, bool createDefaultObjects = true);

  }
}
