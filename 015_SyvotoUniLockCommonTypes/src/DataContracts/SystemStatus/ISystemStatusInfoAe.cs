/*
 * Extends the status info with one settable status for the editor-to-poller connection.
 */
namespace Syvoto.UniLock.Common.Types.DataContracts.SystemStatus
{
    public interface ISystemStatusInfoAe : ISystemStatusInfo
    {
        SystemInfoItemStatus EditorToPollerConnection { get; set; }
    }
}
