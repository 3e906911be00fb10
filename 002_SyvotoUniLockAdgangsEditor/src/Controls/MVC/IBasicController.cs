namespace Syvoto.UniLock.AdgangsEditor.Controls.MVC
{
    /// <summary>
    /// Controller contract: clears and resets its model.
    /// </summary>
    public interface IBasicController : IViewClear, IViewReset
    {
    }
}
