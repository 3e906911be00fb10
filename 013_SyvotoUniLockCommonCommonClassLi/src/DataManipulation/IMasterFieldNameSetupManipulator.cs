/*
 * Saves master field-name setup entries along with the session making the change, and loads them
 * back as one collection for a single FieldNameCulture.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IMasterFieldNameSetupManipulator
    {
        UniLockDBResult Save(List<dbFeltVisningsNavn> setup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
        UniLockDBResult Load(out dbFeltVisningsNavnCollection setup, FieldNameCulture culture);
    }
}
