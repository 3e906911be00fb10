/*
 * Control point log kinds for export, numbered from one, so zero is not a defined member.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Logs
{
    public enum ExportControlPointLogTypesEnum
    {
        DoorLocked = 1,
        DoorUnlocked = 2,
        DoorUnlockedTime = 3,
        LogcardUsed = 4,
        KeyRejected = 5,
        DASUnarmed = 6,
        DASArmed = 7,
        DASPrealarmStarted = 8,
        DASTimerProgrammed = 9
    }
}
