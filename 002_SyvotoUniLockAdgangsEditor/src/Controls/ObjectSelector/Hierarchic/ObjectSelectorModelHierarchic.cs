/*
 * Model for a selector whose objects carry sub-object lists. Besides the base model's lists, it
 * keeps a container of available sub-objects for each list kind, filled by InitSub, and its Clear
 * and highlighting overrides run the base step first and then the same step on that container.
 * Sortability is fixed when the model is constructed.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Hierarchic
{
    public class ObjectSelectorModelHierarchic<TSortId, TId, TObjectContainer> : ObjectSelectorModelBase<TSortId, TId, TObjectContainer>, IObjectSelectorModelHierarchic<TSortId, TId, TObjectContainer>
        where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
        where TObjectContainer : class, IObjectContainer<TSortId, TId>
    {
        #region Construction
        public ObjectSelectorModelHierarchic(IObjectInfoValidator objectValidator, ObjectInfoCreator<TSortId, TId> objectCreator, TObjectContainer objectsSelected, bool sortable) : base(objectValidator, objectCreator, objectsSelected)
        {
            this.SubObjectsAvailable = new SubObjectsContainer();
            this.Sortable = sortable;
        }
        #endregion

        #region IObjectSelectorModelHierarchic<TSortId, TId, TObjectContainer> Members
        public ISubObjectsContainer SubObjectsAvailable { get; }
        #endregion

        #region IObjectSelectorModelBase<TSortId, TId, TObjectContainer> Members
        public override bool Sortable { get; }
        #endregion

        /// <summary>
        /// Stores a fresh container holding the given objects under subObjectList in
        /// SubObjectsAvailable; passing fireUpdate as false skips the NotifyUpdated call.
        /// </summary>
        public void InitSub<TSubId>(SubObjectList subObjectList, IEnumerable<ObjectInfo<TSubId>> subObjectsAvailable, bool fireUpdate = true)
        {
            ObjectContainer<string, TSubId, ObjectInfo<TSubId>> subObjectsAvail = new ObjectContainer<string, TSubId, ObjectInfo<TSubId>>();

            subObjectsAvail.Clear();
            subObjectsAvail.ClearHighlightedObjects();

            subObjectsAvail.Add(subObjectsAvailable);

            SubObjectsAvailable.Set(subObjectList, subObjectsAvail);

            if (fireUpdate)
            {
                NotifyUpdated(this, new EventArgs());
            }
        }

        public override void Clear()
        {
            // Clears the available sub-objects too, so a cleared model offers none until InitSub
            // runs again.
            base.Clear();

            this.SubObjectsAvailable.Clear();
        }

        public override void ClearHighlighting()
        {
            // Base highlighting is cleared first, then that of every available sub-object
            // container.
            base.ClearHighlighting();
            this.SubObjectsAvailable.ClearHighlighting();
        }

        public override void CleanupHighlighting()
        {
            base.CleanupHighlighting();
            this.SubObjectsAvailable.CleanupHighlighting();
        }
    }
}
