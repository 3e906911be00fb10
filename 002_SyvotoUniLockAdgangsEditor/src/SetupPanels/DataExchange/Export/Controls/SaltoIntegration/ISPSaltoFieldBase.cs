/*
 * Common contract of the export field controls in this namespace: clearing, enabling, dirty
 * tracking and the category each field belongs to.
 */
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.Common.Types.DataExchange.Export.SaltoIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SaltoIntegration
{
    public interface ISPSaltoFieldBase : IViewClear, ISetupPanelControlsEnabling, ISetupPanelDirty
    {
        SaltoCategoryType Category { get; }
    }
}
