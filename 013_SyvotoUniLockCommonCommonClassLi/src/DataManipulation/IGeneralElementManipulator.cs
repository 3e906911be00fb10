/*
 * Declares saving and loading of general elements, each picked by its GeneralElementType, singly
 * or several at once.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IGeneralElementManipulator
    {
        UniLockDBResult Save(DomGeneralElement generalElement);

        UniLockDBResult Load(out DomGeneralElement generalElement, GeneralElementType elementType);

        /// <summary>
        /// The batch form of Load: takes any IEnumerable of element types and returns a list.
        /// </summary>
        UniLockDBResult LoadMultiple(out List<DomGeneralElement> generalElements, IEnumerable<GeneralElementType> elementTypes);
    }
}
