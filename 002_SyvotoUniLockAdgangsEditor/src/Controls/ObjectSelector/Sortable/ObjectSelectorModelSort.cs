/*
 * Model for sortable selectors whose selected list is a sort container of ObjectInfoSort, built
 * with the given sort id calculator. Init replaces both lists with prepared objects and keeps the
 * sort ids they carry. Populate moves ids from the available list to the selected list and numbers
 * them from the container's default sort id.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable
{
    #region --- Class: ObjectSelectorModelSort<TSortId, TId> ---
    public class ObjectSelectorModelSort<TSortId, TId> : ObjectSelectorModelSortBase<TSortId, TId, IObjectContainerSort<TSortId, TId>>, IObjectSelectorModelSort<TSortId, TId>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
    {
        public ObjectSelectorModelSort(ObjectInfoCreator<TSortId, TId> objectCreator, SortIdCalculator<TSortId> sortIdCalculator) : base(objectCreator, new ObjectContainerSort<TSortId, TId, ObjectInfoSort<TSortId, TId>>(sortIdCalculator))
        {
        }

        public void Init(System.Collections.Generic.IEnumerable<ObjectInfo<TId>> objectsAvailable, System.Collections.Generic.IEnumerable<ObjectInfoSort<TSortId, TId>> objectsSelected)
        {
            // If either argument is null, nothing happens and the old contents stay.
            if(objectsAvailable is null || objectsSelected is null)
            {
                return;
            }

            this.Clear();

            this.ObjectsAvailable.Add(objectsAvailable);
            this.ObjectsSelected.Add(objectsSelected);
        }

        public void Populate(System.Collections.Generic.IEnumerable<TId> idsSelected)
        {
            if(idsSelected is null)
            {
                return;
            }

            // The sort id advances only when an id is actually moved, so skipped ids leave no gap.
            // With a start of 0 and a +1 step, ids [7, 9, 8] with 9 unknown give 7 sort id 0 and 8
            // sort id 1.
            var sortId = this.ObjectsSelected.DefaultSortId;

            foreach(var id in idsSelected)
            {
                if(this.ObjectsAvailable.Find(out var oi, id) && this.ObjectValidator.Validate(oi).Ok)
                {
                    var newObject = this.ObjectCreator.GetSelectedObject(oi, sortId);
                    this.ObjectsSelected.Add(newObject);
                    this.ObjectsAvailable.Remove(id);

                    sortId = this.ObjectsSelected.GetNextSortId(ObjectPositionChange.Increase, sortId);
                }
            }
        }
    }
    #endregion
}
