/*
 * Sorted container for AD group entries keyed by uint ids with string names. Its sort-id
 * calculator starts at uint.MinValue, which is 0, and steps one down or one up from a given sort
 * id.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
    public class ActiveDirectoryGroupContainer : ObjectContainerSort<uint, string, ObjectInfoHierarchicSort<uint, string>>, IActiveDirectoryGroupContainer
    {
        public ActiveDirectoryGroupContainer() : base(new SortIdCalculator<uint>(uint.MinValue, sortId => sortId - 1, sortId => sortId + 1))
        {
        }
    }
}
