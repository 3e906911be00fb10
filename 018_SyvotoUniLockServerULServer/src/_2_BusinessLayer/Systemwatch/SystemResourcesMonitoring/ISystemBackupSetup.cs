/*
 * Reads the automatic backup settings (active flag, subfolder flag, target path and poller user
 * account) in one bool-returning call.
 */
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Systemwatch.SystemResourcesMonitoring
{
    public interface ISystemBackupSetup
    {
        bool GetBackupSetup(out bool autoBackupActive, out bool autoBackupSubfolders, out string autoBackupTargetPath, out PollerUserAccount pollerUserAccount);
    }
}
