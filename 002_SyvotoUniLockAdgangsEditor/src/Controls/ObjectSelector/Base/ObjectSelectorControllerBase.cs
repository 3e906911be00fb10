/*
 * Moves highlighted entries between an available list and a selected list held by the model, and
 * reports highlight counts through the HighlightingChanged event. SelectObjects and
 * DeselectObjects share one sequence. First they convert the highlighted entries with the model's
 * ObjectCreator, then add them to the target list and highlight them there. Next they remove them
 * from the source list, and last they call the model's IsUpdated and raise the event for each
 * list. HighlightObjects, SetCurrentObject and GetFirstHighlightedObjectId pick the list by the
 * ObjectSelectionListType value and throw ArgumentOutOfRangeException for any other value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.Controls.MVC;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base
{
    public abstract class ObjectSelectorControllerBase<TSortId, TId, TObjectContainer, TModel> : BasicController<TModel>, IObjectSelectorController<TId>
        where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>  
        where TObjectContainer : class, IObjectContainer<TSortId, TId>
        where TModel : IObjectSelectorModelBase<TSortId, TId, TObjectContainer>
    {
        /// <summary>
        /// Raised with a list type and that list's highlighted count; after a move the source list
        /// is reported with 0 and the target list with its highlighted count.
        /// </summary>
        public event Action<ObjectSelectionListType, int> HighlightingChanged;

        #region Interface IObjectSelectorController

        public virtual void SelectObjects()
        {
            // The highlighted entries are read and converted before RemoveObjects runs on the
            // source list; in the other order there would be no highlights left to move.
            AddObjects(m_Model.ObjectsSelected, 
                       m_Model.ObjectsAvailable.GetHighlightedObjects()
                                .Select(oi => m_Model.ObjectCreator.GetSelectedObject(oi)).
                                ToList());

            RemoveObjects(m_Model.ObjectsAvailable);

            // The available list has just had its highlight cleared, so 0 is passed for it, while
            // the selected list reports the count of the entries now highlighted there.
            NotifySelectionChanged(0, m_Model.ObjectsSelected.HighlightedCount);
        }

        public virtual void DeselectObjects()
        {
            AddObjects(m_Model.ObjectsAvailable, 
                       m_Model.ObjectsSelected.GetHighlightedObjects().
                                               Select(oi => m_Model.ObjectCreator.GetAvailableObject(oi)).
                                               ToList());

            RemoveObjects(m_Model.ObjectsSelected);

            // Mirror of SelectObjects: the selected list lost its highlight, so it reports 0 and
            // the available list reports its new highlighted count.
            NotifySelectionChanged(m_Model.ObjectsAvailable.HighlightedCount, 0);
        }

        public void HighlightObjects(HashSet<TId> ids, ObjectSelectionListType objectListType)
        {
            switch (objectListType)
            {
                case ObjectSelectionListType.ObjectsAvailable:
                    // The helper applies the ids to the list's highlight and returns that list's
                    // highlighted count, which is the number listeners receive.
                    NotifyHighlightingChanged(objectListType, HighlightObjects(m_Model.ObjectsAvailable, ids));
                    break;
                case ObjectSelectionListType.ObjectsSelected:
                    NotifyHighlightingChanged(objectListType, HighlightObjects(m_Model.ObjectsSelected, ids));
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"{nameof(ObjectSelectorControllerBase<TSortId, TId, TObjectContainer, TModel>)}::{nameof(HighlightObjects)}  Type = {objectListType}");
            }
        }

        public void SetCurrentObject(TId id, ObjectSelectionListType objectListType)
        {
            switch (objectListType)
            {
                case ObjectSelectionListType.ObjectsAvailable:
                    // At most one list holds a current object: setting it in one list sets the
                    // other list's current object to null.
                    m_Model.ObjectsAvailable.SetCurrentObject(m_Model.ObjectsAvailable.GetObjectFromId(id));
                    m_Model.ObjectsSelected.SetCurrentObject(null);
                    break;
                case ObjectSelectionListType.ObjectsSelected:
                    m_Model.ObjectsAvailable.SetCurrentObject(null);
                    m_Model.ObjectsSelected.SetCurrentObject(m_Model.ObjectsSelected.GetObjectFromId(id));
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"{nameof(ObjectSelectorControllerBase<TSortId, TId, TObjectContainer, TModel>)}::{nameof(SetCurrentObject)}  Type = {objectListType}");
            }
        }

        public TId GetFirstHighlightedObjectId(ObjectSelectionListType objectListType)
        {
            switch (objectListType)
            {
                case ObjectSelectionListType.ObjectsAvailable:
                    return m_Model.ObjectsAvailable.FirstHighlightedId;
                case ObjectSelectionListType.ObjectsSelected:
                    return m_Model.ObjectsSelected.FirstHighlightedId;
                default:
                    throw new ArgumentOutOfRangeException($"{nameof(ObjectSelectorControllerBase<TSortId, TId, TObjectContainer, TModel>)}::{nameof(GetFirstHighlightedObjectId)}  Type = {objectListType}" );
            }
        }


        #endregion Interface IObjectSelectorController

        protected ObjectSelectorControllerBase(TModel model)
            : base(model)
        {}

        #region Misc

        /// <summary>
        /// The moved entries are added and then highlighted in the target list, so they stay
        /// highlighted after the move.
        /// </summary>
        protected void AddObjects<TSort>(IObjectContainer<TSort, TId> objectList, IList<ObjectInfoBase<TSort, TId>> objectsHighlighted) 
            where TSort : IComparable, IComparable<TSort>, IConvertible, IEquatable<TSort>
        {
            objectList.Add(objectsHighlighted);
            objectList.SetHighlightedObjects(objectsHighlighted);
        }

        /// <summary>
        /// Removes whatever is highlighted in the list, then clears the current object and the
        /// highlight, since those entries are no longer in it.
        /// </summary>
        protected void RemoveObjects<TSort>(IObjectContainer<TSort, TId> objectList) where TSort : IComparable, IComparable<TSort>, IConvertible, IEquatable<TSort>
        {
            objectList.Remove(objectList.GetHighlightedObjects());
            objectList.SetCurrentObject(null);
            objectList.ClearHighlightedObjects();
        }


        
        /// <summary>
        /// Calls the model's IsUpdated first, then raises HighlightingChanged for the available
        /// list before the selected list.
        /// </summary>
        protected void NotifySelectionChanged(int availableObjectsCount, int selectedObjectsCount)
        {
            m_Model.IsUpdated();

            NotifyHighlightingChanged(ObjectSelectionListType.ObjectsAvailable, availableObjectsCount);
            NotifyHighlightingChanged(ObjectSelectionListType.ObjectsSelected, selectedObjectsCount);
        }
        #endregion Misc


        #region Helpers

        private static int HighlightObjects<TSort>(IObjectContainer<TSort, TId> objectList, HashSet<TId> ids) 
            where TSort : IComparable, IComparable<TSort>, IConvertible, IEquatable<TSort>
        {
            objectList.SetHighlightedObjects(ids);

            return objectList.HighlightedCount;
        }


        /// <summary>
        /// Nothing is invoked when no handler is attached.
        /// </summary>
        private void NotifyHighlightingChanged(ObjectSelectionListType objectListType, int count)
        {
            HighlightingChanged?.Invoke(objectListType, count);
        }

        #endregion Helpers
    }


}
