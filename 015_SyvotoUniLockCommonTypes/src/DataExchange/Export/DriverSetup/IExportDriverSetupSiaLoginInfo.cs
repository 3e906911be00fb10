/*
 * Holds primary and backup host names and a single uint port number.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportDriverSetupSiaLoginInfo
    {
        string PrimaryHostName { get; set; }

        string BackupHostName { get; set; }

        uint PortNumber { get; set; }
    }
}
