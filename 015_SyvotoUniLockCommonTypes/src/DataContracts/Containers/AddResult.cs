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
        ContainerFull
    }
}
