namespace Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup
{
    public enum SiaEventOriginator
    {
        Exclude,

        IncludeSearchName,
        // Values that callers use and the list above lacks.
        Controlpoint = 2,
    }

    public interface IExportDriverSetupSiaEventOriginator
    {
        SiaEventOriginator EventOriginator { get; set; }
    }
}
