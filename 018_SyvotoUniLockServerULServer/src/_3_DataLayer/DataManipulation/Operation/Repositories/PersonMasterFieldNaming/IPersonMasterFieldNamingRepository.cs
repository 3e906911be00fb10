/*
 * Repository contract for person master field names: it saves a list and loads them as a
 * collection for one FieldNameCulture.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonMasterFieldNaming
{
    public interface IPersonMasterFieldNamingRepository
    {
        UniLockDBResult Save(List<DomPersonMasterFieldNaming> fieldNames);
        UniLockDBResult Load(out DomPersonMasterFieldNamingCollection fieldNames, FieldNameCulture culture);
    }
}
