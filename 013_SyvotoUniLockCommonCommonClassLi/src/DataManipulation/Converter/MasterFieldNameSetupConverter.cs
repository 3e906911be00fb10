/*
 * Persists the full list of field display-name records by handing it, with the session info and
 * logging flags, to the data service's save-all call and returning its result unchanged.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class MasterFieldNameSetupConverter : IMasterFieldNameSetupManipulator
    {
        readonly IDataService m_DataService;

        public MasterFieldNameSetupConverter(IDataService dataService) { m_DataService = dataService; }

        /// <summary>
        /// The whole list goes in one call, and nothing is checked item by item here.
        /// </summary>
        public UniLockDBResult Save(List<dbFeltVisningsNavn> setup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            return m_DataService.SaveAllPersistedULFeltVisningsNavne(setup, sessionInfo, saveToLog, showLog);
        }
    }
}
