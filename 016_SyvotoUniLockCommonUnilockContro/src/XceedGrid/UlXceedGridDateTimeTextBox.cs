/*
 * Shows a DateTime as text on a UlXgViewTextBox base. Setting Format, IndefiniteText or Value
 * rebuilds Text through UpdateText and repaints the control. DateTime.MinValue shows as empty
 * text. Values at or beyond the DatetimeExtensions DB bounds show IndefiniteText when it is set.
 * Any other value is formatted with Format.
 */
namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid
{
	#region Namespace usage

	using System;

	using Syvoto.SharedLibrary.TypeExtensions;

	#endregion

	public class UlXceedGridDateTimeTextBox : Controls.UlXgViewTextBox
	{
		#region Constructors

		public UlXceedGridDateTimeTextBox()
		{
			this.m_IndefiniteText = null;
		}

		#endregion

		#region Custom properties

		public string Format
		{
			get
			{
				return this.m_Format;
			}
			set
			{
				this.m_Format = value;
				this.UpdateText();
			}
		}

		public string IndefiniteText
		{
			get
			{
				return this.m_IndefiniteText;
			}
			set
			{
				this.m_IndefiniteText = value;
				this.UpdateText();
			}
		}

		public DateTime Value
		{
			get
			{
				return this.m_Value;
			}
			set
			{
				this.m_Value = value;
				this.UpdateText();
			}
		}

		#endregion

		#region Custom methods

		/// <summary>
		/// Virtual, so derived controls can change which dates count as indefinite.
		/// </summary>
		protected virtual bool IsIndefinite()
		{
			return this.Value <= DatetimeExtensions.MinValueDB || this.Value >= DatetimeExtensions.MaxValueDB;
		}

		protected void UpdateText()
		{
			base.Text = this.GetText();
			this.Invalidate();
		}

		#endregion

		#region Private methods

		private string GetText()
		{
			// This check runs first, so an unset value shows as empty even though it also lies at
			// or below MinValueDB.
			if (this.Value == DateTime.MinValue)
			{
				return string.Empty;
			}

			if (this.IndefiniteText != null && this.IsIndefinite())
			{
				return this.IndefiniteText;
			}

			// A null Format falls back to DateTime's default general format.
			return this.Value.ToString(this.Format);
		}

		#endregion

		#region Fields

		private string m_Format;
		private string m_IndefiniteText;
		private DateTime m_Value;

		#endregion
	}
}
