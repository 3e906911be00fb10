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
        AwaitSqlServerConnection,
        // The attach that also brings the services to the attached database is the attach sequence.
        AttachDatabaseAndConfigServices = DatabaseAttached
    }
}
