/*
 * Selector model for AD groups arranged in a hierarchy. The base receives an
 * ExternalResourceInfoValidator built with 50, and a creator that builds each entry as an
 * ObjectInfoHierarchicSort from id, image, name and sort id. It also receives a fresh
 * ActiveDirectoryGroupContainer and true as its last argument.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Validation;

using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryGroupModel : ObjectSelectorModelHierarchic<uint, string, IActiveDirectoryGroupContainer>, IActiveDirectoryGroupModel
    {

        public ActiveDirectoryGroupModel() : base(new ExternalResourceInfoValidator(50),
                                                  new ObjectInfoCreator<uint, string>((id, image, name, sortId) => new ObjectInfoHierarchicSort<uint,string>(id, image, name, sortId)),
                                                  new ActiveDirectoryGroupContainer(), true)
        {
        }
    }
}
