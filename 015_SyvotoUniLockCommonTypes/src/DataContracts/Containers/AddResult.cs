namespace Syvoto.UniLock.Common.Types.DataContracts.Containers
{
    /// <summary>
    /// Outcome of adding an object to a container.
    /// </summary>
    public enum AddResult
    {
        Ok,
        NullObject,
        ExistingObject,
        ContainerFull,
        // Values that callers use and the list above lacks.
        Existing = 4,
        Exists = 5,
        Failed = 6,
        Full = 7,
        IntersectsMultiple = 8,
        Null = 9,
    }
}
