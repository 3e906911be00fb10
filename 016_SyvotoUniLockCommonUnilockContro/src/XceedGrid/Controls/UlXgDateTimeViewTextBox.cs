/*
 * Read-only text display for a DateTime value. Setting Value rebuilds Text from Format or
 * IndefiniteText and then repaints. Subclasses can override IsIndefinite to change which dates
 * count as indefinite.
 */
using System;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls
{
	public class UlXgDateTimeViewTextBox : UlXgViewTextBox
	{
		private DateTime m_Value;
		//----------------------------------------------------------------------------------
		public UlXgDateTimeViewTextBox()
		{
			// While IndefiniteText is null, dates outside the database range are formatted like
			// any other date.
			IndefiniteText = null;
		}
		//--------------------------------------------------
		//--------------------------------------------------
		public string Format { get; set; }
		public string IndefiniteText { get; set; }
		//----------------------------------------------------------------------------------						
		public DateTime Value
		{
			get { return m_Value; }
			set
			{
				m_Value = value;
				UpdateText();
			}
		}
		//----------------------------------------------------------------------------------								
		protected virtual bool IsIndefinite()
		{
			return Value <= DatetimeExtensions.MinValueDB || Value >= DatetimeExtensions.MaxValueDB;
		}

		protected void UpdateText()
		{
			Text = GetText();
			Invalidate();
		}
		//----------------------------------------------------------------------------------								
		private string GetText()
		{
			string text;

			// This check must come first because DateTime.MinValue is also at or below the
			// database minimum. Without it, an unset value would show IndefiniteText instead of
			// staying blank.
			if (Value == DateTime.MinValue)
			{
				text = string.Empty;
			}
			else if (IndefiniteText != null && IsIndefinite())
			{
				text = IndefiniteText;
			}
			else
			{
				// A null Format gives the default DateTime string for the current culture.
				text = Value.ToString(Format);
			}
			return text;
		}
	}
}
