/*
 * Sortable view contract that fixes the sort id type to uint and adds id-based init and population
 * on top of the general persisting view.
 */
namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable
{
    using System.Collections.Generic;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

    /// <summary>
    /// Contract for the view that can sort the selected objects.
    /// </summary>
    public interface IObjectSelectorViewSort<TId> : IObjectSelectorViewSortGeneral<uint, TId>
    {
        IList<TId> PopulatedIds { get; set; }

        /// <summary>
        /// Available objects come as id/name pairs and selected ones as bare ids;
        /// preserveHighlighting is false unless given.
        /// </summary>
        void Init(
            IEnumerable<System.Collections.Generic.KeyValuePair<TId, string>> objectsAvailable,
            IEnumerable<TId> idsSelected,
            bool preserveHighlighting = false);

        void Populate(IEnumerable<TId> idsSelected);
    }
}
