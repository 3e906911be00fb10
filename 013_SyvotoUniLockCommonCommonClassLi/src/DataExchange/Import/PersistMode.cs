namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    /// <summary>
    /// What an import row asks for; the numbers are those of the import files' mode field.
    /// </summary>
    public enum PersistMode
    {
        Unknown = 0,
        Create = 1,
        Update = 2,
        Delete = 3,
        UpdateCreate = 4,

        // Other names the import code uses for a mode it cannot handle.
        Error = Unknown,
        Unhandled = Unknown,
        Invalid = Unknown
    }
}
