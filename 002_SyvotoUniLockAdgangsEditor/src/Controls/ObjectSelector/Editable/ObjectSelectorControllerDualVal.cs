/*
 * Controller for selectors whose selected entries each carry two editable values. It adds to the
 * base controller only an update of both values on the current selected object, which it reads
 * through the shared model's selected list.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Base;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Containers;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Editable
{
    public class ObjectSelectorControllerDualVal<TId, TValue, TValue2> : ObjectSelectorControllerBase<string, TId, IObjectContainer<string, TId>, IObjectSelectorModelDualVal<TId, TValue, TValue2>>,
        IObjectSelectorControllerDualVal<TId, TValue, TValue2>
    {
        public ObjectSelectorControllerDualVal(IObjectSelectorModelDualVal<TId, TValue, TValue2> model) : base(model)
        { }
 
        public void UpdateCurrentObject(TValue value, TValue2 value2)
        {
            // When this yields null, the update is skipped and the caller gets no signal.
            var updateObject = m_Model.ObjectsSelected.GetCurrentObject<ObjectInfoDualVal<TId, TValue, TValue2>>();
            if(updateObject != null)
            {
                // Both values are written onto the object held in the selected list itself; no
                // model update call follows here.
                updateObject.Value  = value;
                updateObject.Value2 = value2;
            }
        }
    }
}
