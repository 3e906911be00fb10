/*
 * The two states a database backup can be in: Idle or Running.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DatabaseBackup
{
    public enum BackupState
    {
        Idle,
        Running,
    }
}
