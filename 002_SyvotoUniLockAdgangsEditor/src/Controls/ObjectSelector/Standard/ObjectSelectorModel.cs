/*
 * A non-sortable selector model whose selected list is a plain ObjectContainer created in its
 * constructors. Init clears both lists and loads them at once. Populate moves entries by id from
 * the available list to the selected list and converts each one with ObjectCreator.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard
{
    public class ObjectSelectorModel<TSortId, TId> : ObjectSelectorModelBase<TSortId, TId, IObjectContainer<TSortId, TId>>, IObjectSelectorModel<TSortId, TId> 
        where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>  
    {
        public ObjectSelectorModel(ObjectInfoCreator<TSortId, TId> objectCreator) 
            : base(objectCreator, new ObjectContainer<TSortId, TId, ObjectInfoBase<TSortId, TId>>())
        {}
        
        public ObjectSelectorModel(IObjectInfoValidator objectValidator, ObjectInfoCreator<TSortId, TId> objectCreator) 
            : base(objectValidator, objectCreator, new ObjectContainer<TSortId, TId, ObjectInfoBase<TSortId, TId>>())
        { }
        
        #region ObjectSelectorModelBase
        public override bool Sortable => false;
        #endregion ObjectSelectorModelBase


        #region Interface IObjectSelectorModel<TSortId, TId>

        public void Init(IEnumerable<ObjectInfo<TId>> objectsAvailable, IEnumerable<ObjectInfoBase<TSortId, TId>> objectsSelected)
        {
            // If either sequence is null, nothing is cleared or loaded, so the previous content
            // stays.
            if (objectsAvailable == null || objectsSelected == null)
            {
                return;
            }

            Clear();

            ObjectsAvailable.Init(objectsAvailable);
            ObjectsSelected.Init(objectsSelected);
        }

        public void Populate(IEnumerable<TId> idsSelected)
        {
            if (idsSelected == null)
            {
                return;
            }

            foreach (TId idSelected in idsSelected)
            {
                // An id is moved only when it is found in the available list and the validator
                // accepts that entry; ids that are not found or are rejected are skipped without
                // error.
                if (ObjectsAvailable.Find(out var oi, idSelected))
                {
                    if (ObjectValidator.Validate(oi).Ok)
                    {
                        var objInfoSelected = ObjectCreator.GetSelectedObject(oi);

                        ObjectsSelected.Add(objInfoSelected);
                        ObjectsAvailable.Remove(idSelected);
                    }
                }
            }
        }

        #endregion
    }
}
