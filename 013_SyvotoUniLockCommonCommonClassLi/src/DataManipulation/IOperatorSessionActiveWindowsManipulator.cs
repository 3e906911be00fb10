using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Active windows are keyed only by the operator session. Load returns them through an out list
    /// that is set on every normal return.
    /// </summary>
    public interface IOperatorSessionActiveWindowsManipulator
    {
        /// <summary>
        /// Retrieves all the active windows for a given operator session from the database
        /// </summary>
        /// <param name="sessionInfo">session info</param>
        /// <param name="activeWindows">The collection with the retrieved active windows</param>
        /// <returns>The result of the operation</returns>
        UniLockDBResult Load(dbSessionInfo sessionInfo, out List<ActiveWindow> activeWindows);

        /// <summary>
        /// Saves all the active windows for a given operator session to the database
        /// </summary>
        /// <param name="sessionInfo">Operator session information</param>
        /// <param name="activeWindows">The collection with the active windows to be saved</param>
        /// <returns>The result of the operation</returns>
        UniLockDBResult Save(dbSessionInfo sessionInfo, List<ActiveWindow> activeWindows);

    }
}
