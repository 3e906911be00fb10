using System;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// IWebApiConfigurationManipulatorInternal interface.
    /// </summary>
    /// <seealso cref="IWebApiConfigurationManipulator" />
    public interface IWebApiConfigurationManipulatorInternal : IWebApiConfigurationManipulator
    {
        /// <summary>
        /// Occurs when [server restart required].
        /// </summary>
        event Action ServerRestartRequired;

        /// <summary>
        /// Saves the license information.
        /// </summary>
        /// <param name="demoRoundEnds">The date demo round ends.</param>
        /// <param name="demoRoundsSpent">The demo rounds spent.</param>
        /// <param name="sessionInfo">The session information.</param>
        /// <param name="saveToLog">if set to <c>true</c> [save to log].</param>
        /// <param name="showLog">if set to <c>true</c> [show log].</param>
        /// <returns></returns>
        UniLockDBResult SaveLicenseInformation(
            DateTime? demoRoundEnds, int demoRoundsSpent, dbSessionInfo sessionInfo, bool saveToLog, bool showLog);
    }
}
