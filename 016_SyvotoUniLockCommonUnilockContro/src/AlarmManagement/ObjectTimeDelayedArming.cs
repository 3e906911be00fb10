/*
 * Dialog with a time picker and OK/Cancel buttons, preset to the next full hour; callers read the
 * chosen time from ArmingTime.
 */
using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.AlarmManagement
{
    public partial class ObjectTimeDelayedArming : Form
    {
        public ObjectTimeDelayedArming()
        {
            InitializeComponent();
            DateTime now = DateTime.Now;
            // Next full hour: 09:47 gives 10:00, and 23:30 gives 00:00 of the next day.
            dtpArmingTime.Value = now.Date.AddHours(now.Hour + 1);
        }

        public DateTime ArmingTime
        {
            get { return dtpArmingTime.Value; }
        }
    }
}
