/*
 * Model for a non-sortable selector whose selected objects each carry a pair of values. By default
 * the creator builds ObjectInfoDualVal objects from id, image and name and ignores the sort id
 * argument. The selected list is a container of that type. Populate moves objects from the
 * available list to the selected list and attaches the values given for each id.
 */
using System.Collections.Generic;

using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Editable
{
    public class ObjectSelectorModelDualVal<TId, TValue, TValue2> : Base.ObjectSelectorModelBase<string, TId, IObjectContainer<string, TId>>, IObjectSelectorModelDualVal<TId, TValue, TValue2>
    {
        public ObjectSelectorModelDualVal() : this(new ObjectInfoCreator<string, TId>((id, image, name, sortId) =>
                                                                  new ObjectInfoDualVal<TId, TValue, TValue2>(id, image, name)))
        { }

        public ObjectSelectorModelDualVal(ObjectInfoCreator<string, TId> objectCreator) : base(objectCreator, new ObjectContainer<string, TId, ObjectInfoDualVal<TId, TValue, TValue2>>())
        { }

        #region --- PROPERTIES - Public ---
        public override bool Sortable
        {
            get
            {
                 return false; 
            }
        }
        #endregion

        #region --- METHODS - Public ---
        public void Populate(IDictionary<TId, System.Tuple<TValue, TValue2>> idsSelected)
        {
            // A null dictionary leaves both lists unchanged.
            if(idsSelected is null)
            {
                return;
            }

            foreach(var id_data in idsSelected)
            {
                // Ids that are not in the available list or that fail validation are skipped
                // silently, so unknown ids and ids already moved are ignored.
                if(ObjectsAvailable.Find(out var oi, id_data.Key) && ObjectValidator.Validate(oi).Ok)
                {
                    var newObject = ObjectCreator.GetSelectedObject<ObjectInfoDualVal<TId, TValue, TValue2>>(oi, null);
                    // When the creator yields null, the id stays in the available list.
                    if(newObject != null)
                    {
                        newObject.Value  = id_data.Value.Item1;
                        newObject.Value2 = id_data.Value.Item2;

                        ObjectsSelected.Add(newObject);
                        ObjectsAvailable.Remove(id_data.Key);
                    }
                }
            }
        }
        #endregion
    }
}
