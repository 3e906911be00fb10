/*
 * Saves an operator module setup by handing it unchanged to the data service given at
 * construction. The service's result code is returned as is, and nothing on the object passed in
 * is updated here.
 */
using System;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class OperatorModuleSetupConverter : IOperatorModuleSetupManipulator
    {
        readonly Interfaces.ServiceContracts.IDataService m_DataService;
        public OperatorModuleSetupConverter(Interfaces.ServiceContracts.IDataService dataService)
        {
            m_DataService = dataService;
        }
        public UniLockDBResult Save(OperatorModuleSetup operatorModule)
        {
            return m_DataService.SaveOperatorModuleSetup(operatorModule);
        }
    }
}
