/*
 * Sorted container for Winkas resources that orders entries by a uint sort id. The calculator
 * starts at 0, and its two lambdas step an id down or up by one, so 5 gives 4 and 6.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.WinkasIntegration
{
    public class WinkasResourceContainer : ObjectContainerSort<uint, string, ObjectInfoHierarchicSort<uint, string>>,
        IWinkasResourceContainer
    {
        public WinkasResourceContainer() : base(new SortIdCalculator<uint>(0,
            sortId => sortId - 1, 
            sortId => sortId + 1))
        {

        }
    }
}
