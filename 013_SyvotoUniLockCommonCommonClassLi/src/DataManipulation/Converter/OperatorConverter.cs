/*
 * Saves and loads operators through the data service given at construction, returning the
 * service's result code as is. Saving also writes the OID that the service reports back into the
 * operator passed in, so the caller's object carries its stored identifier afterwards.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class OperatorConverter : IOperatorManipulator
    {
        readonly Interfaces.ServiceContracts.IDataService m_DataService;
        public OperatorConverter(Interfaces.ServiceContracts.IDataService dataService)
        {
            m_DataService = dataService;
        }

        public UniLockDBResult Save(out long operatorId, DomOperator Operator, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true)
        {
            var result = m_DataService.SaveResultFromEdit_Operator(out operatorId, sessionInfo, Operator, saveToLog, showLog);
            // Runs whatever the result code says, so the operator takes whichever OID the service
            // placed in the out value.
            Operator.OID = operatorId;
            return result;
        }

        public UniLockDBResult Load(out DomOperator domOperator, out DomOperatorGroup domOperatorGroup, long operatorId, long? operatorGroupId = null, bool allowValidationExceptionsThrough = false)
        {
            return m_DataService.LoadForEdit_Operator(operatorId, out domOperator, out domOperatorGroup);
        }
    }
}
