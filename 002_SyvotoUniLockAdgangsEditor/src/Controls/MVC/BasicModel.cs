using System;

namespace Syvoto.UniLock.AdgangsEditor.Controls.MVC
{
    /// <inheritdoc cref="IBasicModel"/>
    /// <inheritdoc cref="IViewClear"/>
    /// <inheritdoc cref="IViewReset"/>
    public abstract class BasicModel : IBasicModel, IViewClear, IViewReset
    {
        /// <inheritdoc />
        public abstract void Clear();

        /// <inheritdoc />
        public abstract void Reset();

        /// <inheritdoc />
        public abstract void ClearHighlighting();

        /// <inheritdoc />
        /// <inheritdoc cref="IBasicModel"/>
        /// <inheritdoc cref="IViewClear"/>
        /// <inheritdoc cref="IViewReset"/>
        public event EventHandler<EventArgs> Updated;

        /// <inheritdoc />
        /// <inheritdoc cref="IBasicModel"/>
        /// <inheritdoc cref="IViewClear"/>
        /// <inheritdoc cref="IViewReset"/>
        public virtual void IsUpdated()
        {
            this.NotifyUpdated(this, new EventArgs());
        }
        
        /// <summary>
        /// Derived models raise Updated through this, because a field-like event can only be
        /// invoked inside its declaring class.
        /// </summary>
        protected void NotifyUpdated(object sender, EventArgs e)
        {
            // The delegate is read once, so raising with no views attached does nothing instead of
            // throwing.
            this.Updated?.Invoke(sender, e);
        }
    }
}
