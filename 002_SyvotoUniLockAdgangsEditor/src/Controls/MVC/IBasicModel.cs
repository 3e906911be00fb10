/*
 * Model contract adding an Updated event and highlight clearing to clear and reset.
 */
namespace Syvoto.UniLock.AdgangsEditor.Controls.MVC
{
    using System;

    public interface IBasicModel : IViewClear, IViewReset
    {
        event EventHandler<EventArgs> Updated;

        void ClearHighlighting();

        void IsUpdated();
    }
}
