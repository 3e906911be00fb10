/*
 * Dirty tracking for setup panels: IViewDirty plus a DirtyUpdate event that carries
 * DirtyEventArgs.
 */
using System;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels {
    public interface ISetupPanelDirty : IViewDirty {
        event EventHandler<DirtyEventArgs> DirtyUpdate;
    }
}
