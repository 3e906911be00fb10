using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// One tooltip shared by the grids, so moving between cells moves a single tip instead of
    /// stacking several.
    /// </summary>
    public static class ToolTipSingleton
    {
        private static readonly ToolTip s_ToolTip = new ToolTip();

        /// <summary>
        /// Shows the caption as the control's tip after initialDelay ms, and again after
        /// reshowDelay ms when moving on; an empty caption removes the tip.
        /// </summary>
        public static void SetToolTip(Control control, string caption, int initialDelay, int reshowDelay)
        {
            s_ToolTip.InitialDelay = initialDelay;
            s_ToolTip.ReshowDelay = reshowDelay;
            s_ToolTip.SetToolTip(control, caption);
        }
    }
}
