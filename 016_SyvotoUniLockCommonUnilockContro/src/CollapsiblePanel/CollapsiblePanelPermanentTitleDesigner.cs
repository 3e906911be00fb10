/*
 * Design-time support for CollapsiblePanelPermanentTitle that exposes its ClientArea to the forms
 * designer as an editable child container.
 */
#region Using

using System.Windows.Forms.Design;
using System.ComponentModel;

#endregion

namespace Syvoto.UniLock.Common.UnilockControls.CollapsiblePanel
{
    internal class CollapsiblePanelPermanentTitleDesigner : ParentControlDesigner
    {
        #region Public Methods

        public override void Initialize(IComponent c)
        {
            base.Initialize(c);
            // The cast throws InvalidCastException if this designer is attached to another
            // component type.
            CollapsiblePanelPermanentTitle panel = (CollapsiblePanelPermanentTitle)c;
            // The name given is the name under which the ClientArea is exposed in the designer.
            EnableDesignMode(panel.ClientArea, "ClientArea");
        }

        #endregion
    }
}
