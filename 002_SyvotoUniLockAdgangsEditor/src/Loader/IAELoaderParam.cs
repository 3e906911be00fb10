namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// A parameter handed to a loader sequence; the sequence picks the steps' parameters from the list by type.
    /// </summary>
    public interface IAELoaderParam
    {
    }
}
