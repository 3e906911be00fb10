/*
 * Stores and reads the person search name setup as a list of master field setup entries,
 * delegating both directions to the data service given at construction. Save passes the list with
 * the session and log flags, and Load returns the service's list through its out parameter. Both
 * return the service's result code as is.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using System.Data.SqlClient;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public class PersonSearchNameSetupConverter : IPersonSearchNameSetupManipulator
    {
        readonly Interfaces.ServiceContracts.IDataService m_DataService;
        public PersonSearchNameSetupConverter(Interfaces.ServiceContracts.IDataService dataService)
        {
            m_DataService = dataService;
        }
        public UniLockDBResult Save(List<DomPersonMasterFieldSetup> searchNameSetup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            return m_DataService.SavePersonSearchNameSetup(searchNameSetup, sessionInfo, saveToLog, showLog);
        }
        public UniLockDBResult Load(out List<DomPersonMasterFieldSetup> searchNameSetup)
        {
            return m_DataService.LoadPersonSearchNameSetup(out searchNameSetup);
        }
    }
}
