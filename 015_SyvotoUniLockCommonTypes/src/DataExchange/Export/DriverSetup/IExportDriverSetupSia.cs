namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    /// <summary>
    /// The settings of a SIA export channel: login, customer identification, link test and event
    /// originator.
    /// </summary>
    public interface IExportDriverSetupSia : IExportDriverSetupSiaLoginInfo, IExportDriverSetupSiaCustomerIdentification, IExportDriverSetupSiaLinkTest, IExportDriverSetupSiaEventOriginator
    {
    }
}
