/*
 * Text box for a checked date value in which an unchecked state counts as indefinite. Setting
 * Checked refreshes the text.
 */
using System;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls;

namespace Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods {
	public class UlTimePeriodsDateTimeTextBox : UlXgDateTimeViewTextBox {
		private bool m_Checked;
		private DateTime m_ValueBackup;

		public new bool Checked {
			get { return m_Checked; }
			set {
				m_Checked = value;
				UpdateText();
			}
		}

		public UlTimePeriodsDateTime CombinedValue {
			get { return new UlTimePeriodsDateTime(Checked, Value, m_ValueBackup); }
			set {
				// Writes the field rather than Checked, so UpdateText is not called from this
				// setter.
				m_Checked = value.Checked;
				Value = value.Value;
				m_ValueBackup = value.ValueBackup;
			}
		}

		protected override bool IsIndefinite() {
			return !Checked || base.IsIndefinite();
		}
	}
}
