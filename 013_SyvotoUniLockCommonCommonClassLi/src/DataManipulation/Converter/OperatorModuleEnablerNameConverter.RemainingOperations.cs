using Syvoto.UniLock.Common.Interfaces.ServiceContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter
{
    /// <summary>
    /// The manipulator operations that the client's data service does not carry; the import on
    /// the client uses only the others.
    /// </summary>
    public partial class OperatorModuleEnablerNameConverter
    {
        UniLockDBResult IOperatorModuleEnablerNameManipulator.Load(out DomOperatorModuleEnablerName operatorModuleEnablerName) => throw ClientConverter.NotAvailable();
    }
}
