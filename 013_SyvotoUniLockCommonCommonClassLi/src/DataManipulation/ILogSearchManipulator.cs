using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Stores a log search header together with its parameter list. In Load the header is passed by
    /// ref, so the caller's instance goes in and may be replaced. The parameters always come back
    /// through the out list.
    /// </summary>
    public interface ILogSearchManipulator
    {
        /// <summary>
        /// Save the given <paramref name="logSearch"/> with it's parameters <paramref name="logSearchParameters"/>.
        /// If they are already saved, they are update, but if not, they are saved from new.
        /// </summary>
        /// <param name="sessionInfo"></param>
        /// <param name="logSearch"></param>
        /// <param name="logSearchParameters"></param>
        /// <returns></returns>
        UniLockDBResult Save(
            dbSessionInfo sessionInfo,
            LogSearchSetup logSearch,
            List<LogSearchSetupParameter> logSearchParameters);

        /// <summary>
        /// Load the <paramref name="logSearch"/> and it's parameters <paramref name="logSearchParameters"/>.
        /// </summary>
        /// <param name="sessionInfo"></param>
        /// <param name="logSearch">Log search header.</param>
        /// <param name="logSearchParameters">Log search parameters.</param>
        /// <returns></returns>
        UniLockDBResult Load(
            ref LogSearchSetup logSearch,
            out List<LogSearchSetupParameter> logSearchParameters,
            dbSessionInfo sessionInfo);

    }
}
