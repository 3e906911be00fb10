/*
 * Lets the Windows Forms designer treat an AccessRestrictablePanel's inner ClientArea as a design
 * surface of its own.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace Syvoto.UniLock.Common.UnilockControls.AccessRestrictable
{
    class AccessRestrictablePanelDesigner : ParentControlDesigner
    {

        public override void Initialize(System.ComponentModel.IComponent c)
        {
            base.Initialize(c);

            // The cast throws InvalidCastException if this designer is attached to any component
            // other than an AccessRestrictablePanel.
            var panel = (AccessRestrictablePanel)c;
            // Registers ClientArea under that name so controls can be placed and edited inside it
            // at design time.
            EnableDesignMode(panel.ClientArea, "ClientArea");
        }
    }
}
