/*
 * Lets a view write an edited value onto the object marked as current in the selected list of the
 * model it was built with. UpdateCurrentObject asks for that current object as an ObjectInfoVal
 * and sets its Value.
 */
using System;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Editable
{
    public class ObjectSelectorControllerVal<TSortId, TId, TValue> : ObjectSelectorControllerBase<TSortId, TId, Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers.IObjectContainer<TSortId, TId>, IObjectSelectorModelVal<TSortId, TId, TValue>>, IObjectSelectorControllerVal<TId, TValue> where TSortId : IComparable, IComparable<TSortId>, IConvertible, IEquatable<TSortId>
    {
        #region Construction
        public ObjectSelectorControllerVal(IObjectSelectorModelVal<TSortId, TId, TValue> model) : base(model)
        {
        }
        #endregion

        public void UpdateCurrentObject(TValue value)
        {
            var currentObject = m_Model.ObjectsSelected.GetCurrentObject<Containers.ObjectInfoVal<TSortId, TId, TValue>>();
            // When the typed lookup returns null, the value is dropped and nothing in the model
            // changes.
            if (currentObject != null)
            {
                currentObject.Value = value;
            }
        }
    }
}
