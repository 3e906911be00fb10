using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LiveDataTypes;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    /// <summary>
    /// Writes operator actions to the log. With both saveToLog and showLog at their default of
    /// true, the action is saved and shown.
    /// </summary>
    internal interface IOperatorActionManipulatorInternal
    {
        /// <summary>
        /// Saves the internal.
        /// </summary>
        /// <param name="operatorAction">The operator action.</param>
        /// <param name="originalObject">The original object.</param>
        /// <param name="updatedObject">The updated object.</param>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="saveToLog">if set to <c>true</c> [save to log].</param>
        /// <param name="showLog">if set to <c>true</c> [show log].</param>
        void SaveLogInternal(dbOperatorAction operatorAction, LDBaseType originalObject, LDBaseType updatedObject, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
        /// <summary>
        /// Saves the log internal.
        /// </summary>
        /// <param name="operatorAction">The operator action.</param>
        /// <param name="sessionInfo">The session info.</param>
        /// <param name="saveToLog">if set to <c>true</c> [save to log].</param>
        /// <param name="showLog">if set to <c>true</c> [show log].</param>
        void SaveLogInternal(dbOperatorAction operatorAction, dbSessionInfo sessionInfo, bool saveToLog = true, bool showLog = true);
    }
}
