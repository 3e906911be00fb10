/*
 * Sorted container for unit objects with uint ids and string names. Its sort-id calculator starts
 * from 0 and steps a sort id down or up by one.
 */
namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ConventusIntegration
{
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

    public class ConventusUnitContainer
        : ObjectContainerSort<uint, string, ObjectInfoHierarchicSort<uint, string>>
        , IConventusUnitContainer
    {
        public ConventusUnitContainer()
            : base(new SortIdCalculator<uint>(0, n => n - 1, n => n + 1))
        {
        }
    }
}
