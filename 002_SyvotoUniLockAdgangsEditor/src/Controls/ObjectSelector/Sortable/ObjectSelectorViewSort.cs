/*
 * Concrete sortable selector view with uint sort ids, stepped by one. Init builds both lists from
 * id and name pairs plus the ordered selected ids. Populate resets the view and moves the given
 * ids out of the available list already loaded. Both record the selected ids in m_PopulatedIds as
 * the reference state. DirtyCheck compares the selected list with that reference, and IsPopulating
 * holds it off while the lists are being changed.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Validation;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable
{
    #region --- Class: ObjectSelectorViewSort<TId> ---
    public class ObjectSelectorViewSort<TId> : ObjectSelectorViewSortGeneral<uint, TId, IObjectSelectorModelSort<uint, TId>>,
        IObjectSelectorViewSort<TId>
    {
        /// <summary>
        /// Reference for dirty checking: each id's index here is expected to equal its sort id in
        /// the selected list.
        /// </summary>
        private List<TId>                m_PopulatedIds;

        /// <summary>
        /// The calculator receives 0 and two lambdas that step a sort id one down and one up.
        /// </summary>
        public ObjectSelectorViewSort() : this(new ObjectSelectorModelSort<uint, TId>(new ObjectInfoCreator<uint, TId>((id, image, name, sortId) =>
                                                                                               new ObjectInfoSort<uint, TId>(id, image, name, sortId)
                                                                                              ),
                                                                                      new SortIdCalculator<uint>(0,
                                                                                              sortId => sortId - 1,
                                                                                              sortId => sortId + 1)))
        {
        }

        private ObjectSelectorViewSort(IObjectSelectorModelSort<uint, TId> model) : base(model, new ObjectSelectorControllerSort<uint, TId>(model))
        {
        }

        #region --- PROPERTIES - Public ---
        public IList<TId> PopulatedIds
        {
            get => m_PopulatedIds;
            // Setting runs Populate, which stores a new copy of the ids, so the getter afterwards
            // returns a different list from the one assigned.
            set => this.Populate(value);
        }
        #endregion

        #region --- METHODS - Public ---
        public void Init(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TId, string>> objectsAvailable, System.Collections.Generic.IEnumerable<TId> idsSelected, bool preserveHighlighting = false)
        {
            // A null source gives an empty available list, and every object takes this view's
            // Image. Duplicate keys make ToDictionary throw.
            var oa   = objectsAvailable?.Select(oa => new ObjectInfo<TId>(oa.Key, this.Image, oa.Value)).ToDictionary(oa => oa.Id, oa => oa) ?? new System.Collections.Generic.Dictionary<TId, ObjectInfo<TId>>();
            var os   = new System.Collections.Generic.List<ObjectInfoSort<uint, TId>>();

            uint sortId = 0;
            // idsSelected must not be null. Ids missing from the source are skipped, and a
            // repeated id matches only once because it is removed below. For [4, 9, 4] with 9
            // unknown, only 4 is selected, with sort id 0.
            foreach(var id in idsSelected)
            {
                if(oa.ContainsKey(id))
                {
                    var oi = oa[id];
                    os.Add(this.m_Model.ObjectCreator.GetSelectedObject<ObjectInfoSort<uint, TId>>(oi, sortId++));

                    oa.Remove(id);
                }
            }

            this.Init(oa.Values, os, preserveHighlighting);
        }

        public void Populate(System.Collections.Generic.IEnumerable<TId> idsSelected)
        {
            try
            {
                this.IsPopulating = true;

                this.Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);
                
                this.Reset();

                // Ids that are not available still stay in this copy. Populating [1, 2, 3] when 3
                // is not available leaves two selected against three reference ids, so the view
                // ends up dirty.
                m_PopulatedIds = new List<TId>(idsSelected);
                this.m_Model.Populate(m_PopulatedIds);
                this.m_Model.IsUpdated();

                this.SetButtonsEnabling();
            }
            finally
            {
                // The flag is cleared before DirtyCheck so that the check actually runs, even
                // after an exception.
                this.IsPopulating = false;

                this.DirtyCheck();
            }
        }
        #endregion

        #region --- METHODS - Protected ---
        protected override void DirtyCheck()
        {
            if(m_PopulatedIds is null)
            {
                return;
            }

            if(!this.IsPopulating)
            {
                // Dirty when the counts differ, when a selected id is absent from the reference,
                // or when a sort id differs from the id's reference index. For populated [5, 8],
                // moving 8 up gives 5 sort id 1 against index 0, so the view is dirty; moving it
                // back clears that.
                var dirty = m_PopulatedIds.Count != m_Model.ObjectsSelected.Count;
                foreach(var objectInfo in m_Model.ObjectsSelected)
                {
                    if(m_PopulatedIds.Contains(objectInfo.Id))
                    {
                        dirty |= m_PopulatedIds.IndexOf(objectInfo.Id) != objectInfo.SortId.Value;
                    }
                    else
                    {
                        dirty = true;
                    }
                }

                this.IsDirty = dirty;
            }
        }
        #endregion

        #region --- METHODS - Private ---
        private void Init(System.Collections.Generic.IEnumerable<ObjectInfo<TId>> objectsAvailable, System.Collections.Generic.IEnumerable<ObjectInfoSort<uint, TId>> objectsSelected, bool preserveHighlighting)
        {
            try
            {
                // Highlighting is saved before the model is replaced and restored only after
                // rebinding and after the flag is cleared.
                if(preserveHighlighting)
                {
                    this.SaveHighlightings();
                }

                this.IsPopulating = true;

                this.Unbind(ObjectSelectionListType.ObjectsAvailable | ObjectSelectionListType.ObjectsSelected);
                
                this.m_Model.Init(objectsAvailable, objectsSelected);
                this.m_Model.CleanupHighlighting();
                // The reference is read from the model after loading rather than from the
                // argument, so a fresh Init starts clean.
                m_PopulatedIds = this.m_Model.ObjectsSelected.GetIds();

                this.m_Model.IsUpdated();
            }
            finally
            {
                // Rebinding happens in finally, so the lists are bound again even if loading
                // throws.
                this.Bind();

                this.IsPopulating = false;

                if(preserveHighlighting)
                {
                    this.RestoreHighlightings();
                }

                this.SetButtonsEnabling();

                this.DirtyCheck();
            }
        }
        #endregion
    }
    #endregion
}
