/*
 * Ties the group access rights model to the generic sortable object-selector controller, with the
 * same uint and long type arguments as GroupAccessRightInfo's base.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;

namespace Syvoto.UniLock.AdgangsEditor.ObjectPerson
{
    public class GroupAccessRightsController : ObjectSelectorControllerSortGeneral<uint, long, IGroupAccessRightsModel>, IGroupAccessRightsController
    {
        public GroupAccessRightsController(IGroupAccessRightsModel model) : base(model) { }
    }
}
