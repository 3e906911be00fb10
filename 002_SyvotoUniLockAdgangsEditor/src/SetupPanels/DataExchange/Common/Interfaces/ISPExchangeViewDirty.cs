/*
 * Gives an exchange view a settable IViewDirty for dirty tracking.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Interfaces
{
    public interface ISPExchangeViewDirty
    {
        IViewDirty ViewDirty { get; set; }
    }
}
