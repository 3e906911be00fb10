// ReSharper disable once CheckNamespace
namespace Syvoto.UniLock.AdgangsEditor.Controls.MVC
{
public abstract class BasicController<TModel> : IBasicController
    where TModel : IBasicModel
{
    protected readonly TModel m_Model;

    protected BasicController(TModel model)
    {
        this.m_Model = model;
    }

    /// <summary>
    /// Calls IsUpdated only after both Clear and ClearHighlighting, so the model reports its update
    /// once the data and the highlighting are already empty.
    /// </summary>
    public virtual void Clear()
    {
        this.m_Model.Clear();

        this.m_Model.ClearHighlighting();

        this.m_Model.IsUpdated();
    }

    public virtual void Reset()
    {
        this.m_Model.Reset();

        this.m_Model.IsUpdated();
    }
}
}
