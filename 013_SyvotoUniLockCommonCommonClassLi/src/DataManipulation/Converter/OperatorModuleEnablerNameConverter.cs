/*
 * Saves one operator module enabler name by passing it directly to the data service; no session
 * info or logging flags are involved, and the service's result is returned as is.
 */
using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    public partial class OperatorModuleEnablerNameConverter : IOperatorModuleEnablerNameManipulator
    {
        readonly IDataService m_DataService;

        public OperatorModuleEnablerNameConverter(IDataService dataService) { m_DataService = dataService; }

        public UniLockDBResult Save(DomOperatorModuleEnablerName operatorModuleEnablerName)
        {
            return m_DataService.SaveOperatorModuleEnablerName(operatorModuleEnablerName);
        }
    }
}
