namespace Syvoto.UniLock.AdgangsEditor.Controls.MVC
{
    /// <summary>
    /// View contract: can jump to other objects, be cleared and reset, and tells if it is dirty or populating.
    /// </summary>
    public interface IBasicView : IJumpToObject, IViewClear, IViewReset, IViewDirty, IViewPopulate
    {
    }
}
