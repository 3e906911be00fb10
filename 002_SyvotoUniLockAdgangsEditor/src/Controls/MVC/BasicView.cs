/*
 * Base for views that keep the model and controller passed to the constructor. Clear and Reset do
 * no work here; they pass the call to the controller, which acts on the model. Subclasses set
 * IsDirty and IsPopulating, and raise JumpToObject through NotifyJumpToObject.
 */
using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;

namespace Syvoto.UniLock.AdgangsEditor.Controls.MVC
{
public abstract class BasicView<TModel, TController> : IBasicView
    where TController : IBasicController
{
    public event EventHandler<ObjectIdEventArgs> JumpToObject;

    protected readonly TModel m_Model;
    protected readonly TController m_Controller;

    protected BasicView(TModel model, TController controller)
    {
        this.m_Model = model;
        this.m_Controller = controller;
    }

    public bool IsDirty { get; protected set; }

    public bool IsPopulating { get; protected set; }

    public void Clear()
    {
        this.m_Controller.Clear();
    }

    public void Reset()
    {
        this.m_Controller.Reset();
    }

    protected void NotifyJumpToObject(object sender, ObjectIdEventArgs e)
    {
        JumpToObject?.Invoke(sender, e);
    }
}
}
