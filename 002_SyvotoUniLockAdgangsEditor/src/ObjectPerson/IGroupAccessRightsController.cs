using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;

namespace Syvoto.UniLock.AdgangsEditor.ObjectPerson
{
    /// <summary>
    /// Controller of the group access-rights selector: the sortable selector's controller over
    /// the groups' long object ids.
    /// </summary>
    public interface IGroupAccessRightsController : IObjectSelectorControllerSort<long>
    {
    }
}
