/*
 * Saves and loads OperatorSettings by operator id, reporting the outcome through UniLockDBResult.
 */
using System.Data.Common;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.ConnectionProvider;
using Syvoto.SharedLibrary.Interfaces;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    public interface IOperatorSettingsRepository
    {
        UniLockDBResult Save(long oid, OperatorSettings settings);
        /// <summary>
        /// Load also takes a window number and a nullable instance id, and hands the settings back
        /// through the out parameter.
        /// </summary>
        UniLockDBResult Load(long oid, int windowNumber, long? instanceId, out OperatorSettings operatorSettings);
    }
}
