namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public enum SiaEventOriginator
    {
        Exclude,

        IncludeSearchName
    }

    public interface IExportDriverSetupSiaEventOriginator
    {
        SiaEventOriginator EventOriginator { get; set; }
    }
}
