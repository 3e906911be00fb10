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
        Existing = ExistingObject,
        Exists = ExistingObject,
        Failed = 6,
        Full = ContainerFull,
        IntersectsMultiple = 8,
        Null = NullObject,
    }
}
