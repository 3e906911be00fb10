/*
 * Loads priority entries into an out list, selected either by a list id or by a group id passed as
 * elementId.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IPriorityListManipulator
    {
        UniLockDBResult Load(out List<dbPrioritet> priorityList, long listId);
        UniLockDBResult LoadByGroupId(out List<dbPrioritet> priorityList, long elementId);  
    }
}
