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
    }
}
