/*
 * Generic sortable selector view. Its two Persist methods copy the selected list out, either by id
 * with names or by sort id with id and name pairs. Position changes are passed to the controller
 * after the selected list's highlighting is synced. DirtyCheck does nothing here, and
 * ObjectSelectorViewSort overrides it.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable
{
    #region --- Class: ObjectSelectorViewSortGeneral<TSortId, TId, TModel> ---
    public class ObjectSelectorViewSortGeneral<TSortId, TId, TModel> : ObjectSelectorViewBase<TSortId, TId, IObjectContainerSort<TSortId, TId>, TModel, IObjectSelectorControllerSort<TId>>,
        IObjectSelectorViewSortGeneral<TSortId, TId>
        where TSortId : System.IComparable, System.IComparable<TSortId>, System.IConvertible, System.IEquatable<TSortId>
        where TModel : IObjectSelectorModelBase<TSortId, TId, IObjectContainerSort<TSortId, TId>>
    {
        public ObjectSelectorViewSortGeneral(TModel model, IObjectSelectorControllerSort<TId> controller) : base(model, controller)
        {
        }

        public bool Persist(out Dictionary<TId, string> idAndNamesSelected)
        {
            // Set to empty first, so a false result still hands back an empty dictionary. The
            // catch swallows any exception, such as a duplicate id in ToDictionary.
            idAndNamesSelected = [];
            try
            {
                idAndNamesSelected = this.m_Model.ObjectsSelected.Select(oi => (oi.Id, oi.Name)).ToDictionary(id_name => id_name.Id, id_name => id_name.Name);
                return true;
            }
            catch
            { }

            return false;
        }
        public bool Persist(out Dictionary<TSortId, Tuple<TId, string>> objectsSelected)
        {
            objectsSelected = [];
            try
            {
                // Keyed by sort id, so duplicate sort ids make ToDictionary throw and the method
                // returns false.
                objectsSelected = this.m_Model.ObjectsSelected.ToDictionary(oi => oi.SortId.Value, oi => new Tuple<TId, string>(oi.Id, oi.Name));
                return true;
            }
            catch
            { }

            return false;
        }

        #region --- METHODS - Protected ---
        protected override void ChangeObjectPosition(ObjectPositionChange objectPositionChange)
        {
            // Syncs the highlighting first, because the controller moves the first highlighted
            // selected object and, with true, marks it current again.
            this.SetHighlightedObjects(ObjectSelectionListType.ObjectsSelected);

            m_Controller.ChangeCurrentObjectPosition(objectPositionChange, true);
        }

        protected override void DirtyCheck()
        {
        }
        #endregion
    }
    #endregion
}
