using System;
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// Controls save/load of Timetable exceptions data to underlying store. 
    /// </summary>
    public partial class TimeTableExceptionConverter : ITimetableExceptionManipulator
    {
        readonly IDataService m_DataService;

        /// <summary>
        /// The data service is stored as given; a null argument is not rejected here.
        /// </summary>
        public TimeTableExceptionConverter(IDataService dataService) { m_DataService = dataService; }
    }
}
