namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    /// <summary>
    /// How a log search dialog was left: with a search to run, or cancelled.
    /// </summary>
    public enum SearchFormDialogResult
    {
        Cancel,
        Search
    }
}
