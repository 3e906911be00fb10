/*
 * Lists the modes for the timetable control's buttons; Paste is an alias with Insert's value, so
 * the two compare equal.
 */
using System.Windows.Forms;
using Xceed.Grid;

namespace Syvoto.UniLock.Common.UnilockControls.TimetableControl
{
    public partial class TimeTableControl : UserControl
    {
        #region ButtonMode enum

        private enum ButtonMode
        {
            Unknown = 0,
            Copy,
            Insert,
            // The insert (paste) buttons above each day.
            Paste = Insert,
        }

        #endregion
    }
}
