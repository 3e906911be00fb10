namespace Syvoto.UniLock.AdgangsEditor.Loader.Factory
{
    /// <summary>
    /// Selects which sequence of load steps the loader builds.
    /// </summary>
    public enum AELoaderSequenceType {
        FullStartup,
        RestartPollerService,
        DatabaseAttached,
        DatabaseEmptied,
        CopyAndAttachDatabase,
        CopyAndAttachDemoDatabase,
        CopyAndAttachDemoDatabaseForConversion,
        AwaitSqlServerConnection
    }
}
