namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    using System;

    /// <summary>
    /// Flags on a byte, with values 1, 2, 4 and 8; there is no zero member.
    /// </summary>
    [Flags]
    public enum DatabaseInstallType : byte
    {
        DefaultWithDemo = 1,
        CreateFromExisting = 2,
        ImportExisting = 4,
        CreateFromExistingSQLBackup = 8,
        // Other spellings that the editor's database setup uses for the members above.
        CreateDemoDb = DefaultWithDemo,
        RestoreFromBackup = CreateFromExisting,
        RestoreFromFile = CreateFromExistingSQLBackup,
        ConvertFromOldDatabase = ImportExisting,
        // Values that callers use and the list above lacks.
        InstallNoDemo = 16,
    }
}
