using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Neither Save nor Load takes a key or a session, so both address one operator module setup.
    /// </summary>
    public interface IOperatorModuleSetupManipulator
    {
        /// <summary>
        /// Save the operator module setup.
        /// </summary>
        /// <param name="operatorModule">Operator module setup that needs to be saved.</param>
        /// <returns></returns>
        UniLockDBResult Save(OperatorModuleSetup operatorModule);

        /// <summary>
        /// Load operator module setup.
        /// </summary>
        /// <param name="operatorModule">The operator module that has been loaded, in the database.</param>
        /// <returns></returns>
        UniLockDBResult Load(out OperatorModuleSetup operatorModule);
    }

}
