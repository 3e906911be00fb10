/*
 * Loads and saves period type lists; Save takes the list by ref, so an implementation can replace
 * the caller's list reference.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IPeriodTypeManipulator
    {
        UniLockDBResult Save(ref List<dbPeriodeType> periodTypes, bool saveToLog = true, bool showLog = true);
        UniLockDBResult Load(out List<dbPeriodeType> periodTypes);
    }
}
