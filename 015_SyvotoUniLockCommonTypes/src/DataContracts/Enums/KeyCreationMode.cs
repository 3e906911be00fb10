namespace Syvoto.UniLock.Common.Types.DataContracts.Enums
{
    /// <summary>
    /// Not a data contract; DeleteThenAdd is 0 and is the default.
    /// </summary>
    public enum KeyCreationMode
    {
        DeleteThenAdd,
        AddToExisting,
        // Values that callers use and the list above lacks.
        Add = 2,
        Clear = 3,
        SingleKey = Add,
    }
}
