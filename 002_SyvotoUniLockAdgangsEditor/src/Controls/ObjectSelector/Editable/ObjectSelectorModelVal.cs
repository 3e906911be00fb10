/*
 * Model for a selector whose selected entries each carry an editable value, built so its selected
 * container holds ObjectInfoVal entries. Populate moves each requested id that is in the available
 * list and passes validation into the selected list, giving it the value from the dictionary.
 * Sorting is turned off for this model.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Editable
{
    public class ObjectSelectorModelVal<TSortId, TId, TValue> : ObjectSelectorModelBase<TSortId, TId, IObjectContainer<TSortId, TId>>, IObjectSelectorModelVal<TSortId, TId, TValue>
        where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
    {
        #region Construction
        public ObjectSelectorModelVal(ObjectInfoCreator<TSortId, TId> objectCreator) : base(objectCreator, new ObjectContainer<TSortId, TId, Containers.ObjectInfoVal<TSortId, TId, TValue>>())
        {
        }
        #endregion

        #region IObjectSelectorModelBase<TSortId, TId, TObjectContainer> Members
        #region Properties
        public override bool Sortable
        {
            get
            {
                return false;
            }
        }
        #endregion
        #endregion

        #region IObjectSelectorModelVal<TSortId, TId, TValue> Members
        public void Populate(IDictionary<TId, TValue> idsSelected)
        {
            // A null dictionary leaves both lists as they are.
            if (idsSelected == null)
            {
                return;
            }

            foreach (TId id in idsSelected.Keys)
            {
                // Ids not found in the available list, or rejected by the validator, are skipped
                // without notice, so the selected list can end up shorter than the dictionary.
                if (ObjectsAvailable.Find(out var objInfo, id) && ObjectValidator.Validate(objInfo).Ok)
                {
                    // The creator builds the selected entry from the available one with
                    // default(TSortId) as sort id; a null result skips the id.
                    var objInfoSelected = ObjectCreator.GetSelectedObject<Containers.ObjectInfoVal<TSortId, TId, TValue>>(objInfo, default(TSortId));
                    if (objInfoSelected != null)
                    {
                        objInfoSelected.Value = idsSelected[id];

                        ObjectsSelected.Add(objInfoSelected);
                        // The id leaves the available list once it is selected, so it is not
                        // offered in both lists.
                        ObjectsAvailable.Remove(id);
                    }
                }
            }
        }
        #endregion
    }
}
