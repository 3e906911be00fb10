using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Machine info persistence. Only Load has an overload that probes the DatabaseType itself.
    /// Save always needs the type from the caller, so code that saves must know the database type
    /// beforehand.
    /// </summary>
    public interface IMachineInfoManipulator
    {
        /// <summary>
        /// Save or update machine information
        /// This method uses database type independent code where possible.
        /// </summary>
        /// <param name="machineInfo"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        UniLockDBResult Save(dbMachineInfo machineInfo, DatabaseType dbType);

        /// <summary>
        /// Retrieve both computer machine name and computer login.
        /// This method uses database type independent code where possible.
        /// </summary>
        /// <param name="machineInfo"></param>
        /// <param name="dbType"></param>
        /// <returns></returns>
        UniLockDBResult Load(out dbMachineInfo machineInfo, DatabaseType dbType);

        /// <summary>
        /// Retrieve both computer machine name and computer login.
        /// This method probes DatabaseType by itself.
        /// </summary>
        /// <param name="machineInfo">dbMachineInfo out</param>
        UniLockDBResult Load(out dbMachineInfo machineInfo);

    }
}
