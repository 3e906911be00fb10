/*
 * Event arguments carrying one grid setup; the parameterless constructor passes null, and only
 * this type or subclasses can replace it.
 */
using System;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;

namespace Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods {
    public class ULXceedGridSetupEventArgs : EventArgs {
        public ULXceedGridSetupEventArgs(ULXceedGridSetup setup) {
            Setup = setup;
        }

        public ULXceedGridSetupEventArgs() : this(null) { }

        public ULXceedGridSetup Setup { get; protected set; }
    }
}
