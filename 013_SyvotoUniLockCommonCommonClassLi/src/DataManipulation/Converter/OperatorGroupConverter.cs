/*
 * Saves an operator group through the data service given at construction and returns the service's
 * result code. After the call, the group's OID is set to the value the service reports, so the
 * caller's object holds the identifier the service assigned.
 */
using System;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class OperatorGroupConverter : IOperatorGroupManipulator
    {
        readonly Interfaces.ServiceContracts.IDataService m_DataService;
        public OperatorGroupConverter(Interfaces.ServiceContracts.IDataService dataService)
        {
            m_DataService = dataService;
        }
        public UniLockDBResult Save(out long operatorGroupId, DomOperatorGroup operatorGroup, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            var result = m_DataService.SaveResultFromEdit_OperatorGroup(out operatorGroupId, sessionInfo, operatorGroup, saveToLog, showLog);
            operatorGroup.OID = operatorGroupId;
            return result;
        }
    }
}
