/*
 * Repository contract that stores the active windows of one operator session configuration, saving
 * and loading them as a sequence tied to that configuration's oid.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.OperatorSessionActiveWindows
{
    /// <summary>
    /// Repository that manages <see cref="ActiveWindow"/>
    /// </summary>
    public interface IOperatorSessionActiveWindowsRepository
    {
        void Save(long operatorSessionConfigurationOid, IEnumerable<ActiveWindow> activeWindows);
        IEnumerable<ActiveWindow> Load(long operatorSessionConfigurationOid);
    }
}
