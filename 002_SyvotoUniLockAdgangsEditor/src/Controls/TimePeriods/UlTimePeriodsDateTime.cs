/*
 * Plain holder for a date value, its checked flag and a backup date, used by both CombinedValue
 * properties.
 */
using System;

namespace Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods {
	public class UlTimePeriodsDateTime {
		public UlTimePeriodsDateTime(bool chk, DateTime value, DateTime valueBackup) {
			Checked = chk;
			Value = value;
			ValueBackup = valueBackup;
		}
		public bool Checked { get; set; }
		public DateTime Value { get; set; }
		public DateTime ValueBackup { get; set; }
	}
}
