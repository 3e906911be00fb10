/*
 * Implements IULObjectManipulator over an IDataService given at construction. It supports listing
 * all persisted objects of one UniLockObjectType and deleting a given object. Both operations
 * forward to the service and return its result as is. Single loads, id-based deletion, the
 * searches and EmptyDatabase throw NotSupportedException.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public class ULObjectConverter : IULObjectManipulator
    {
        /// <summary>
        /// This is assigned once in the constructor and never null-checked. Only LoadAll and the
        /// object-based Delete use it.
        /// </summary>
        private readonly IDataService m_DataService;
        public ULObjectConverter(IDataService dataService)
        {
            this.m_DataService = dataService;
        }

        public UniLockDBResult Load(out dbBaseTypeDOM domObject, long objectId)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// objectType selects which kind of object the service returns. The list is passed out
        /// exactly as the service fills it.
        /// </summary>
        public UniLockDBResult LoadAll(out List<dbBaseTypeDOM> domObjects, UniLockObjectType objectType)
        {
            return this.m_DataService.LoadAllPersistedULObjects(objectType, out domObjects);
        }

        /// <summary>
        /// The caller's object, not just its id, is passed to the service along with the session
        /// and both logging flags. No local state is changed afterwards.
        /// </summary>
        public UniLockDBResult Delete(dbBaseTypeDOM domObject, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            return this.m_DataService.DeletePersistedULObject(sessionInfo, domObject, saveToLog, showLog);
        }

        public UniLockDBResult Delete(long objectId, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            throw new System.NotSupportedException();
        }

        public UniLockDBResult Search(UniLockObjectType objectType, string searchParam, out dbOIDDictionary searchResult)
        {
            throw new System.NotSupportedException();
        }

        public UniLockDBResult AdvancedSearch(Dictionary<long, string> searchParam, Dictionary<UniLockObjectType, long> searchObjects, out dbOIDDictionary searchResult)
        {
            throw new System.NotSupportedException();
        }

        public UniLockDBResult EmptyDatabase(dbSessionInfo sessionInfo, bool createDefaultObjects = true)
        {
            throw new System.NotSupportedException();
        }
    }
}
