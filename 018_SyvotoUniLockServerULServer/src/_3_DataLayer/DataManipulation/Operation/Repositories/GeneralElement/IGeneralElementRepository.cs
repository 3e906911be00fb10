/*
 * Repository contract for general elements addressed by GeneralElementType. One element can be
 * saved, deleted or loaded by its type, and LoadMultiple fetches several types in one call.
 * Results come back as UniLockDBResult, with the out parameter placed before the type argument.
 */
using System.Collections.Generic;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.GeneralElement
{
    public interface IGeneralElementRepository
    {
        UniLockDBResult Save(DomGeneralElement generalElement);

        UniLockDBResult Delete(GeneralElementType elementType);

        UniLockDBResult Load(out DomGeneralElement generalElement, GeneralElementType elementType);

        /// <summary>
        /// Accepts any IEnumerable of types, so an array, a list or a query all work.
        /// </summary>
        UniLockDBResult LoadMultiple(out List<DomGeneralElement> generalElements, 
                                     IEnumerable<GeneralElementType> elementTypes);
    }
}
