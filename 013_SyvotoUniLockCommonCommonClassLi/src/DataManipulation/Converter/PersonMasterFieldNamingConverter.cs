/*
 * Saves a list of person master field names in one call by passing the list, the session and both
 * log flags straight to the data service given at construction. The service's result code is
 * returned unchanged, and no output value comes back to the caller.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class PersonMasterFieldNamingConverter : IPersonMasterFieldNamingManipulator
    {
        readonly Interfaces.ServiceContracts.IDataService m_DataService;
        public PersonMasterFieldNamingConverter(Interfaces.ServiceContracts.IDataService dataService)
        {
            m_DataService = dataService;
        }
        public UniLockDBResult Save(List<DomPersonMasterFieldNaming> fieldNames, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
         {
             return m_DataService.SavePersonMasterFieldNaming(fieldNames, sessionInfo, saveToLog, showLog);
         }
    }
}
