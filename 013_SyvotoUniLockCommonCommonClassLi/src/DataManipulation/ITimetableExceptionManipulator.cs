/*
 * Loads the exception entries of one timetable, identified by tableOid, into an out list.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface ITimetableExceptionManipulator
    {
        UniLockDBResult Load(out List<dbTidstabelUndtagelse> timetableExceptions, long tableOid);
    }
}
