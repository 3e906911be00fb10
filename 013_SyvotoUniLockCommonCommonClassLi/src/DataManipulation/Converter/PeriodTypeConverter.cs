/*
 * Saves period types through the data service, passing the caller's list by reference so any list
 * the service assigns back reaches the caller.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class PeriodTypeConverter : IPeriodTypeManipulator
    {
        readonly IDataService m_DataService;

        public PeriodTypeConverter(IDataService dataService) { m_DataService = dataService; }

        public UniLockDBResult Save(ref List<dbPeriodeType> periodTypes, bool saveToLog = true, bool showLog = true)
        {
            // Because of ref, the caller's variable may point to a different list after this
            // returns.
            return m_DataService.SaveForEdit_PeriodeTyper(ref periodTypes);
        }
    }
}
