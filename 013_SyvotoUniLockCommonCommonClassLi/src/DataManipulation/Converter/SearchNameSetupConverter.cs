/*
 * Persists the rules for filling the search-name field by forwarding the list, session info and
 * logging flags to the data service and returning its result.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class SearchNameSetupConverter : ISearchNameSetupManipulator
    {
        readonly IDataService m_DataService;

        public SearchNameSetupConverter(IDataService dataService) { m_DataService = dataService; }

        /// <summary>
        /// No checks are made on the list here; it is forwarded as given.
        /// </summary>
        public UniLockDBResult Save(List<dbNavnefeltUdfyldning> searchNameSetup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            return m_DataService.SaveSearchNameSetup(searchNameSetup, sessionInfo, saveToLog, showLog);
        }
    }
}
