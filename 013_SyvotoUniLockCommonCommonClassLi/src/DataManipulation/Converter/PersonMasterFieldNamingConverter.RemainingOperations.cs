using System.Collections.Generic;
using System;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// The manipulator operations that the client's data service does not carry; the import on
    /// the client uses only the others.
    /// </summary>
    public partial class PersonMasterFieldNamingConverter
    {
        UniLockDBResult IPersonMasterFieldNamingManipulator.Load(out DomPersonMasterFieldNamingCollection fieldNames, FieldNameCulture culture) => m_DataService.LoadPersonMasterFieldNaming(out fieldNames, culture);
    }
}
