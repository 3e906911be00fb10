/*
 * Connects selector models and controllers to a view. ObjectSelectorViewGeneral returns the
 * selected ids, ObjectSelectorController fixes the controller's model type to
 * IObjectSelectorModel, and ObjectSelectorView builds a model with string sort keys together with
 * its own controller. ObjectSelectorView records the ids it was loaded with in m_PopulatedIds and
 * compares the selected list against them in DirtyCheck. Its Init and Populate both set
 * IsPopulating, unbind the lists and reload the model, then set IsDirty to false in finally, so
 * loading is not counted as an edit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard
{
    public class ObjectSelectorViewGeneral<TSortId, TId, TModel> : ObjectSelectorViewBase<TSortId, TId, IObjectContainer<TSortId, TId>, TModel, IObjectSelectorController<TId>>, 
        IObjectSelectorViewGeneral<TId>
        where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>  
        where TModel : IObjectSelectorModelBase<TSortId, TId, IObjectContainer<TSortId, TId>>
    {
        public ObjectSelectorViewGeneral(TModel model, IObjectSelectorController<TId> controller) 
            : base(model, controller)
        {}

        /// <summary>
        /// If GetIds throws, this returns false with an empty list instead of passing the exception
        /// on.
        /// </summary>
        public bool Persist(out List<TId> idsSelected)
        {
            idsSelected = new List<TId>();

            try
            {
                idsSelected = m_Model.ObjectsSelected.GetIds();
                return true;
            }
            catch
            {}
            return false;
        }

        /// <summary>
        /// Left empty, so this general view does not track dirty state.
        /// </summary>
        protected override void DirtyCheck()
        {}
    }

    public class ObjectSelectorController<TSortId, TId> : ObjectSelectorControllerGeneral<TSortId, TId, IObjectSelectorModel<TSortId, TId>> 
        where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>  
    {
        public ObjectSelectorController(IObjectSelectorModel<TSortId, TId> model) : base(model)
        {
        }
    }
    
    public class ObjectSelectorView<TId> : ObjectSelectorViewGeneral<string, TId, IObjectSelectorModel<string, TId>>, 
        IObjectSelectorView<TId>
    {
        /// <summary>
        /// Ids the view was last loaded with; it is null until Init or Populate runs, and
        /// DirtyCheck returns early while it is null.
        /// </summary>
        private IList<TId> m_PopulatedIds;

        /// <summary>
        /// The creator lambda ignores its sortId argument and builds an ObjectInfo from id, image
        /// and name only.
        /// </summary>
        public ObjectSelectorView() 
            : this (new ObjectSelectorModel<string, TId>(
                        new ObjectInfoCreator<string, TId>((id, image, name, sortId) => new ObjectInfo<TId>(id, image, name)))) 
        {}

        private ObjectSelectorView(IObjectSelectorModel<string, TId> model) 
            : base(model, new ObjectSelectorController<string, TId>(model))
        {}

        #region Interface IObjectSelectorView
        public IList<TId>    PopulatedIds
        {
            get => m_PopulatedIds;
            // Assigning runs Populate, which stores a ToList copy, so the getter returns a new
            // list rather than the one assigned.
            set => Populate(value);
        }

        public void Init(IEnumerable<KeyValuePair<TId, string>> objectsAvailable, IEnumerable<TId> idsSelected)
        {
            // A null objectsAvailable becomes an empty list; every entry is given the view's
            // Image.
            var availableObjects = objectsAvailable?.Select(ao => new ObjectInfo<TId>(ao.Key, Image, ao.Value)).ToList() ?? new List<ObjectInfo<TId>>();

            // Splits by idsSelected, e.g. available keys 1, 2, 3 with idsSelected {2} give an
            // available list of 1, 3 and a selected list of 2.
            Init(availableObjects.Where(o => !idsSelected.Contains(o.Id)), availableObjects.Where(o => idsSelected.Contains(o.Id)));
        }

        public void Populate(IEnumerable<TId> idsSelected)
        {
            try
            {
                IsPopulating = true;

                Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);

                Reset();

                // A null idsSelected throws here; finally still resets IsPopulating and IsDirty.
                m_PopulatedIds = idsSelected.ToList();

                m_Model.Populate(m_PopulatedIds);
                m_Model.IsUpdated();

                SetButtonsEnabling();
            }
            finally
            {
                IsPopulating = false;
                IsDirty      = false;
            }
        }
        #endregion Interface IObjectSelectorView



        protected override void DirtyCheck()
        {
            if (m_PopulatedIds == null)
            {
                return;
            }

            if (!IsPopulating)
            {
                // Dirty when the counts differ or a selected id is not among the populated ids,
                // e.g. populated 1, 2 against selected 2, 3 has equal counts, but 3 is extra, so
                // dirty.
                IsDirty = m_PopulatedIds.Count != m_Model.ObjectsSelected.Count ||
                          m_Model.ObjectsSelected.Select(oi => oi.Id).Except(m_PopulatedIds).Any();
            }
        }

        #region Helpers

        private void Init(IEnumerable<ObjectInfo<TId>> objectsAvailable, IEnumerable<ObjectInfo<TId>> objectsSelected)
        {
            try
            {
                IsPopulating = true;

                Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);

                m_Model.Init(objectsAvailable, objectsSelected);
                // The ids just loaded become the baseline that DirtyCheck compares against.
                m_PopulatedIds = m_Model.ObjectsSelected.GetIds();
                m_Model.IsUpdated();
            }
            finally
            {
                // Bind is in finally, so the lists are bound again even if the model load throws.
                Bind();
                IsPopulating = false;

                SetButtonsEnabling();

                IsDirty = false;
            }
        }

        #endregion Helpers
    }
}
