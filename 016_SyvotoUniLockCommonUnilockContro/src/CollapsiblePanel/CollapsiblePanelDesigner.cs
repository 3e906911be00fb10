/*
 * Design-time support for CollapsiblePanel that lets the forms designer edit the panel's
 * ClientArea as its own container, so child controls can be dropped into it.
 */
#region Using

using System.Windows.Forms.Design;
using System.ComponentModel;

#endregion

namespace Syvoto.UniLock.Common.UnilockControls.CollapsiblePanel
{
    internal class CollapsiblePanelDesigner : ParentControlDesigner
    {
        #region Public Methods

        public override void Initialize(IComponent c)
        {
            base.Initialize(c);
            // The cast throws InvalidCastException if this designer is attached to any other
            // component type.
            CollapsiblePanel panel = (CollapsiblePanel)c;
            EnableDesignMode(panel.ClientArea, "ClientArea");
        }

        #endregion
    }
}
