using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Save receives a flat list, while Load returns a DomPersonMasterFieldNamingCollection for one
    /// FieldNameCulture.
    /// </summary>
    public interface IPersonMasterFieldNamingManipulator
    {
        /// <summary>
        /// Save field names.
        /// </summary>
        /// <param name="fieldNames"></param>
        /// <param name="sessionInfo"></param>
        /// <param name="saveToLog"></param>
        /// <param name="showLog"></param>
        /// <returns></returns>
        UniLockDBResult Save(List<DomPersonMasterFieldNaming> fieldNames, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);

        /// <summary>
        /// Load field names.
        /// </summary>
        /// <param name="fieldNames"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        UniLockDBResult Load(out DomPersonMasterFieldNamingCollection fieldNames, FieldNameCulture culture);

    }

}
