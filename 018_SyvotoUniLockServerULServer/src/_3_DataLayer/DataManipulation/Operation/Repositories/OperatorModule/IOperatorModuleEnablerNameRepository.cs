using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorModule
{
    /// <summary>
    /// Provides operations related to Operator Module Enabler Name.
    /// </summary>
    public interface IOperatorModuleEnablerNameRepository
    {
        /// <summary>
        /// This method saves the name of Operator Module Enabler.
        /// </summary>
        /// <param name="operatorModuleEnablerName">Name of the Operator Module Enabler. </param>
        /// <returns>Status of the operation is returned.</returns>
        UniLockDBResult Save(DomOperatorModuleEnablerName operatorModuleEnablerName);

        /// <summary>
        /// This method deletes existing configurations.
        /// </summary>
        /// <returns>Status of the operation is returned.</returns>
        UniLockDBResult Delete();

        /// <summary>
        /// This method loads the names of current configurations.
        /// </summary>
        /// <param name="operatorModuleEnablerName">Loaded configurations names are returned here.</param>
        /// <returns>Status of the operation is returned.</returns>
        UniLockDBResult Load(out DomOperatorModuleEnablerName operatorModuleEnablerName);
    }
}
