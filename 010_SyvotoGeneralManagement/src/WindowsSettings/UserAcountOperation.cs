namespace Syvoto.General.Management.WindowsSettings
{
    using System;

    /// <summary>
    /// Outcome of a local user or group operation: Success or Failed, with the reason flags added.
    /// </summary>
    [Flags]
    public enum UserAcountOperation
    {
        Failed = 0x01,
        Success = 0x02,
        UserAlreadyExists = 0x04,
        UserDontExist = 0x08,
        GroupAlreadyExists = 0x10,
        GroupDontExist = 0x20
    }
}
