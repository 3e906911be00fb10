using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// No window number or instance is passed beside sessionInfo, so the row Load selects by them
    /// is determined from the session info.
    /// </summary>
    public interface IOperatorSessionConfigurationsManipulator
    {
        /// <summary>
        /// Retrieve the requested row depending on caller session and window number and instance
        /// </summary>
        /// <param name="sessionInfo">Session info</param>
        /// <param name="sessionConfiguration">Operator session configuration out parameter</param>
        UniLockDBResult Load(dbSessionInfo sessionInfo, out OperatorSessionConfiguration sessionConfiguration);

        /// <summary>
        /// Save session configuration
        /// </summary>
        /// <param name="sessionInfo">Session info</param>
        /// <param name="sessionConfiguration">Operator session congiguration</param>
        UniLockDBResult Save(dbSessionInfo sessionInfo, OperatorSessionConfiguration sessionConfiguration);
    }
}
