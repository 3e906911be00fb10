/*
 * Saves and loads a single DomOperatorModuleEnablerName, reporting the outcome of each call
 * through the returned UniLockDBResult.
 */
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    public interface IOperatorModuleEnablerNameManipulator
    {
        UniLockDBResult Save(DomOperatorModuleEnablerName operatorModuleEnablerName);
        UniLockDBResult Load(out DomOperatorModuleEnablerName operatorModuleEnablerName);
    }
}
