/*
 * Abstract base for sortable selector models. It restricts the selected container to a sort
 * container, reports Sortable as true, and passes its constructor arguments straight to the base
 * model.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable
{
    #region --- Class: ObjectSelectorModelSortBase<TSortId, TId, TObjectContainer> ---
    public abstract class ObjectSelectorModelSortBase<TSortId, TId, TObjectContainer> : Base.ObjectSelectorModelBase<TSortId, TId, TObjectContainer>, IObjectSelectorModelSortBase<TSortId, TId, TObjectContainer>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
        where TObjectContainer : class, IObjectContainerSort<TSortId, TId>
    {
        protected ObjectSelectorModelSortBase(ObjectInfoCreator<TSortId, TId> objectCreator, TObjectContainer objectsSelected)
            : base(objectCreator, objectsSelected)
        {
        }

        /// <summary>
        /// Lets a subclass supply its own object validator; the other constructor leaves the choice
        /// of validator to the base model.
        /// </summary>
        protected ObjectSelectorModelSortBase(IObjectInfoValidator objectValidator, ObjectInfoCreator<TSortId, TId> objectCreator, TObjectContainer objectsSelected)
            : base(objectValidator, objectCreator, objectsSelected)
        {
        }

        #region --- PROPERTIES - Public ---
        public override bool Sortable
        {
            get
            {
                return true;
            }
        }
        #endregion
    }
    #endregion
}
