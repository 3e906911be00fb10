/*
 * Ties the sortable-selection controller to the IObjectSelectorModelSort interface as its model
 * type, adding no behavior of its own.
 */
using System;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable
{
    public class ObjectSelectorControllerSort<TSortId, TId> : ObjectSelectorControllerSortGeneral<TSortId, TId, IObjectSelectorModelSort<TSortId, TId>>
        where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>  
    {
        public ObjectSelectorControllerSort(IObjectSelectorModelSort<TSortId, TId> model)
            : base(model)
        {}
    }
}
