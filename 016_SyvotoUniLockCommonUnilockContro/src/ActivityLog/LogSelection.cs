/*
 * Names which log entry to move to; LastItem shares Last's value.
 */
namespace Syvoto.UniLock.Common.UnilockControls.ActivityLog
{
    public enum LogSelection
    {
        First = 0,
        Previous = 1,
        Next = 2,
        Last = 3,
        LastItem = Last
    }
}
