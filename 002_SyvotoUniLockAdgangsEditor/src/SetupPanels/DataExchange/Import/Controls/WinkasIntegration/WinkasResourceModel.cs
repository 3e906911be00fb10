/*
 * Hierarchical selector model for Winkas resources. It passes the base an
 * ExternalResourceInfoValidator built with 50 and a creator that builds ObjectInfoHierarchicSort
 * entries from an id, image, name and sort id. It also passes a WinkasResourceContainer and true.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic;
using Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Validation;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    public class WinkasResourceModel : ObjectSelectorModelHierarchic<uint, string, IWinkasResourceContainer>,
        IWinkasResourceModel
    {
        public WinkasResourceModel() :
            base(new ExternalResourceInfoValidator(50),
                new ObjectInfoCreator<uint, string>((id, image, name, sortId) => new ObjectInfoHierarchicSort<uint, string>(id, image, name, sortId)),
                new WinkasResourceContainer(), true)
        { }
    }
}
