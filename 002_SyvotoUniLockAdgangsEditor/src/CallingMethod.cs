namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// The object window action that asks for a licence check before it creates or stores an object.
    /// </summary>
    public enum CallingMethod
    {
        OnAdd,
        OnAddEqual,
        OnAccept
    }
}
