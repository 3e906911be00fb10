using System.Drawing;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.Poller.DetailWindow
{
    /// <summary>
    /// Shown in the poller overview's detail area while no object with details is selected.
    /// </summary>
    public sealed class NoView : UserControl
    {
        public NoView()
        {
            Controls.Add(new Label
            {
                Text = "Vælg et kontrolpunkt, en lokalitet eller en forbindelse i oversigten for at se detaljerne.",
                Dock = DockStyle.Top,
                AutoSize = false,
                Height = 40,
                Padding = new Padding(11),
                ForeColor = SystemColors.GrayText,
            });
        }
    }
}
