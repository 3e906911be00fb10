/*
 * Controller for sortable selectors. It moves highlighted objects between the available and
 * selected lists and gives newly selected objects consecutive sort ids. It moves a selected object
 * up or down by swapping sort ids with its neighbour. Each sort id step comes from the selected
 * container's GetNextSortId, so the sort id type and its step rule are set by the container, not
 * here.
 */
using System.Linq;

using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable
{
    #region --- Class: ObjectSelectorControllerSortGeneral<TSortId, TId, TModel> ---
    public class ObjectSelectorControllerSortGeneral<TSortId, TId, TModel> : ObjectSelectorControllerBase<TSortId, TId, IObjectContainerSort<TSortId, TId>, TModel>,
        IObjectSelectorControllerSort<TId>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
        where TModel : IObjectSelectorModelBase<TSortId, TId, IObjectContainerSort<TSortId, TId>>
    {
        public ObjectSelectorControllerSortGeneral(TModel model)
            : base(model)
        {
        }

        public override void SelectObjects()
        {
            // The first id for the new objects comes from the container, and each object takes the
            // current value before it advances. With a +1 step and a new id of 3, three
            // highlighted objects get 3, 4 and 5 in highlighted order.
            var sortId = m_Model.ObjectsSelected.GetNewSortId();

            // ToList forces the lazy Select to run now, so every copy and its sort id exist before
            // the available list is changed below.
            this.AddObjects(m_Model.ObjectsSelected, m_Model.ObjectsAvailable.GetHighlightedObjects().Select(oi =>
                m_Model.ObjectCreator.GetSelectedObject(oi, GetSortIdAndCalculateNext(ref sortId))).ToList());

            this.RemoveObjects(m_Model.ObjectsAvailable);

            NotifySelectionChanged(0, m_Model.ObjectsSelected.HighlightedCount);
        }

        public override void DeselectObjects()
        {
            this.AddObjects(m_Model.ObjectsAvailable, m_Model.ObjectsSelected.GetHighlightedObjects().Select(oi =>
                m_Model.ObjectCreator.GetAvailableObject(oi)).ToList());

            this.RemoveObjects(m_Model.ObjectsSelected);

            // Runs after removal, so it sees the selected list without the deselected objects.
            m_Model.ObjectsSelected.CleanupSortIds();

            NotifySelectionChanged(m_Model.ObjectsAvailable.HighlightedCount, 0);
        }

        /// <summary>
        /// Moves the first highlighted selected object one step. It needs a typed sort id, a
        /// position change the container accepts, and an object at the neighbouring sort id;
        /// otherwise nothing changes and no update is signalled. Example with a +1 step: current 2
        /// and Increase find the neighbour at 3, then current becomes 3 and the neighbour becomes
        /// 2.
        /// </summary>
        public void ChangeCurrentObjectPosition(ObjectPositionChange objectPositionChange, bool setCurrent = false)
        {
            var current = m_Model.ObjectsSelected.GetHighlightedObjects().FirstOrDefault();
            if(current?.SortId is ObjectInfoSortId<TSortId> currentSortId)
            {
                var currentId = current.SortId.Value;
                if(m_Model.ObjectsSelected.ValidatePositionChange(objectPositionChange, currentId))
                {
                    var nextSortId = m_Model.ObjectsSelected.GetNextSortId(objectPositionChange, currentId);
                    var next = m_Model.ObjectsSelected.GetObjectFromSortId(nextSortId);
                    if(next?.SortId is ObjectInfoSortId<TSortId> nextSortIdObjectInfoSortId)
                    {
                        // Both objects leave the container before their sort ids change and are
                        // added back after, so the container never holds them under their old sort
                        // ids.
                        m_Model.ObjectsSelected.Remove(current);
                        m_Model.ObjectsSelected.Remove(next);
                        currentSortId.SetValue(nextSortId);
                        nextSortIdObjectInfoSortId.SetValue(currentId);
                        m_Model.ObjectsSelected.Add(current);
                        m_Model.ObjectsSelected.Add(next);

                        if(setCurrent)
                        {
                            SetCurrentObject(current.Id, ObjectSelectionListType.ObjectsSelected);
                        }

                        m_Model.IsUpdated();
                    }
                }
            }
        }

        #region --- METHODS - Private ---
        /// <summary>
        /// Returns the value passed in and advances the caller's variable to the next sort id,
        /// which lets the Select lambda above hand out consecutive ids.
        /// </summary>
        private TSortId GetSortIdAndCalculateNext(ref TSortId sortId)
        {
            var current = sortId;

            ref var tmp = ref sortId;
            tmp = m_Model.ObjectsSelected.GetNextSortId(ObjectPositionChange.Increase, sortId);

            return current;
        }
        #endregion
    }
    #endregion
}
