/*
 * Holds the two lists of an object selector. The available list of ObjectInfo entries with string
 * sort keys is created here, and the selected list is supplied by the subclass. ObjectCreator
 * converts entries when they move between the lists, and ObjectValidator decides whether Reset
 * runs. Init fills the available list but leaves out any id already in the selected list. Clear,
 * ClearHighlighting and CleanupHighlighting apply the same call to both lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base
{
    public abstract class ObjectSelectorModelBase<TSortId, TId, TObjectContainer> : BasicModel, IObjectSelectorModelBase<TSortId, TId, TObjectContainer>
        where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>  
        where TObjectContainer : class, IObjectContainer<TSortId, TId>
    {
        public abstract bool Sortable { get; }

        protected ObjectSelectorModelBase(ObjectInfoCreator<TSortId, TId> objectCreator, TObjectContainer objectsSelected)
            : this(new ObjectInfoValidatorDefault(), objectCreator, objectsSelected)
        {}

        /// <summary>
        /// A null validator falls back to ObjectInfoValidatorDefault, so ObjectValidator is never
        /// null.
        /// </summary>
        protected ObjectSelectorModelBase(IObjectInfoValidator objectValidator, ObjectInfoCreator<TSortId, TId> objectCreator, TObjectContainer objectsSelected)
        {
            ObjectValidator = objectValidator ?? new ObjectInfoValidatorDefault();
            ObjectCreator = objectCreator;
            ObjectsAvailable = new ObjectContainer<string, TId, ObjectInfo<TId>>();
            ObjectsSelected = objectsSelected;
        }

        #region Interface IObjectSelectorModelBase

        public IObjectInfoValidator         ObjectValidator     { get; }

        public ObjectInfoCreator<TSortId, TId> ObjectCreator   { get; }

        public IObjectContainer<string, TId>   ObjectsAvailable { get; }

        public TObjectContainer                ObjectsSelected { get; }

        public void Init(IEnumerable<ObjectInfo<TId>> objectsAvailable, bool fireUpdate = true)
        {
            // Where is lazy: the filter runs when ObjectsAvailable.Init enumerates it, against the
            // selected list as it is at that moment.
            var availableObjects = objectsAvailable.Where(p => !ObjectsSelected.Contains(p.Id));

            ObjectsAvailable.Init(availableObjects);

            if (fireUpdate)
            {
                // Passing false lets a caller fill the list without raising the updated
                // notification.
                NotifyUpdated(this, new EventArgs());
            }
        }

        #endregion 

        #region BasicModel

        public override void Reset()
        {
            // The selected list goes back only when the validator accepts it as a whole; otherwise
            // Reset changes nothing.
            var validationResult = ObjectValidator.Validate(ObjectsSelected);

            if (validationResult.Ok)
            {
                // Each selected entry is converted by GetAvailableObject before being added, and
                // the selected list is emptied only after that copy.
                ObjectsAvailable.Add(ObjectsSelected.Select(oi => ObjectCreator.GetAvailableObject(oi)));
                ObjectsAvailable.ClearHighlightedObjects();

                ObjectsSelected.Clear();
                ObjectsSelected.ClearHighlightedObjects();
            }
        }
        #endregion BasicModel

        #region Interface IViewCommon

        public override void Clear()
        {
            ObjectsAvailable.Clear();
            ObjectsSelected.Clear();
        }

        public override void ClearHighlighting()
        {
            ObjectsAvailable.ClearHighlightedObjects();
            ObjectsSelected.ClearHighlightedObjects();
        }

        public virtual void CleanupHighlighting()
        {
            ObjectsAvailable.CleanupHighlightedObjects();
            ObjectsSelected.CleanupHighlightedObjects();
        }

        #endregion Interface IViewCommon
    }
}
