/*
 * Holds the link test interval as an unsigned number of minutes.
 */
namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public interface IExportDriverSetupSiaLinkTest
    {
        uint LinkTestIntervalMinutes { get; set; }
    }
}
