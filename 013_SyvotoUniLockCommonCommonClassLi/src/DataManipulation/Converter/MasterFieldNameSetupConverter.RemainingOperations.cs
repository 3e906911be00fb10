using System.Collections.Generic;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// The manipulator operations that the client's data service does not carry; the import on
    /// the client uses only the others.
    /// </summary>
    public partial class MasterFieldNameSetupConverter
    {
        UniLockDBResult IMasterFieldNameSetupManipulator.Load(out dbFeltVisningsNavnCollection setup, FieldNameCulture culture) => m_DataService.LoadAllPersistedULFeltVisningsNavne(out setup, culture);
    }
}
