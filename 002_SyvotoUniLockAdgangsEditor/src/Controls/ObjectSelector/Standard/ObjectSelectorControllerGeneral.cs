/*
 * Fixes the selected-list container of the base controller to IObjectContainer<TSortId, TId>, so
 * any model exposing that container type gets the shared select, deselect and highlight logic.
 */
using System;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Standard
{
    public class ObjectSelectorControllerGeneral<TSortId, TId, TModel> : ObjectSelectorControllerBase<TSortId, TId, IObjectContainer<TSortId, TId>, TModel>
        where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>  
        where TModel : IObjectSelectorModelBase<TSortId, TId, IObjectContainer<TSortId, TId>>
    {
        public ObjectSelectorControllerGeneral(TModel model) : base(model)
        {
        }
    }
}
