namespace Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo
{
    /// <summary>
    /// Unspecified is 0, so a default value means no action.
    /// </summary>
    public enum PersistenceAction
	    : int
    {
        Unspecified = 0,
        Save,
        Load,
        Delete,
        Validate,
        Execute,
        Create
    }
}
