using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable
{
    using System.Collections.Generic;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
    using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

    /// <summary>
    /// Contract for the general model of the object selector class.
    /// </summary>
    public interface IObjectSelectorModelSort<TSortId, TId> : IObjectSelectorModelSortBase<TSortId, TId, IObjectContainerSort<TSortId, TId>>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
    {
        /// <summary>
        /// Initializes both lists at once; the selected objects bring their own sortIds.
        /// </summary>
        void Init(IEnumerable<Containers.ObjectInfo<TId>> objectsAvailable, IEnumerable<Containers.ObjectInfoSort<TSortId, TId>> objectsSelected);

        /// <summary>
        /// Fills the selected list from ids; sortIds are assigned by the container.
        /// </summary>
        void Populate(IEnumerable<TId> idsSelected);
    }

    /// <summary>
    /// Contract for the general view of the object selector class.
    /// </summary>
    public interface IObjectSelectorViewSortGeneral<TSortId, TId> : IObjectSelectorViewBase<TId>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
    {
        /// <summary>
        /// Persists without order, as an id-to-name map.
        /// </summary>
        bool Persist(out Dictionary<TId, string> idAndNamesSelected);

        /// <summary>
        /// Persists in order, with each sortId keyed to its id and name.
        /// </summary>
        bool Persist(out Dictionary<TSortId, System.Tuple<TId, string>> objectsSelected);
    }

    /// <summary>
    /// Contract for the controller of the object selector class.
    /// </summary>
    public interface IObjectSelectorControllerSort<TId> : IObjectSelectorController<TId>
    {
        /// <summary>
        /// Moves the current object one step; with setCurrent true it also stays current after the
        /// move.
        /// </summary>
        void ChangeCurrentObjectPosition(ObjectPositionChange objectPositionChange, bool setCurrent = false);
    }
}
