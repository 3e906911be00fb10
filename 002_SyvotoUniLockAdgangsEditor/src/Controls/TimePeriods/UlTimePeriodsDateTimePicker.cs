/*
 * Date-time picker that exchanges its value, checked flag and a backup date through CombinedValue,
 * showing the backup while unchecked. On entry it reapplies its format and can reset an unchecked
 * value to the current time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.UnilockControls;

namespace Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods {
	public class UlTimePeriodsDateTimePicker : ULDateTimePicker2 {
		private DateTime m_ValueBackup;
		
		public UlTimePeriodsDateTimePicker() {
			ResetTimeParts = null;
			this.Enter += (sender, args) => {
				dateTimePicker1.Format = DateTimePickerFormat.Time;
				dateTimePicker1.Format = DateTimePickerFormat.Custom;
				if (!Checked && ResetTimeParts != null && ResetTimeParts.Any()) {
					dateTimePicker1.Value = DateTime.Now.ResetTimeElement(ResetTimeParts.ToArray());
					// Assigning the inner picker's value can tick its checkbox, so the flag is
					// cleared again.
					Checked = false;
				}
			};
		}

		public UlTimePeriodsDateTime CombinedValue {
			get { return new UlTimePeriodsDateTime(Checked, Value, m_ValueBackup); }
			set {
				Value = value.Checked ? value.Value : value.ValueBackup;
				m_ValueBackup = value.ValueBackup;
				// Toggling to the opposite first makes the Checked setter always see a change.
				Checked = !value.Checked;
				Checked = value.Checked;
			}
		}

		public IList<TimePart> ResetTimeParts { get; set; }
	}
}
