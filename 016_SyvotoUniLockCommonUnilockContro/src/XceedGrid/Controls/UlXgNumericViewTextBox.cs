/*
 * Shows a long as decimal text, or as uppercase hex digits when IsHex is set, and parses the text
 * back the same way, so Value keeps no copy and Text is its only storage.
 */
namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    public class UlXgNumericViewTextBox : UlXgViewTextBox
    {
        public bool IsHex
        {
            get;
            set;
        }

        /// <summary>
        /// Each read parses Text again, and each write replaces Text.
        /// </summary>
        public long Value
        {
            get
            {
                return this.GetValue(this.Text);
            }

            set
            {
                this.Text = this.GetText(value);
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Int64.Parse(System.String)", Justification = "Reviewed.")]
        private long GetValue(string text)
        {
            if (!this.IsHex)
            {
                return long.Parse(text);
            }

            // Hex digits are parsed without a "0x" prefix, matching GetText: 255 becomes "FF" and
            // back to 255, and -1 round-trips through "FFFFFFFFFFFFFFFF".
            return long.Parse(text, NumberStyles.AllowHexSpecifier);
        }

        private string GetText(long value)
        {
            if (!this.IsHex)
            {
                return value.ToString(CultureInfo.CurrentCulture);
            }

            return string.Format(
                CultureInfo.CurrentCulture, "{0:X}", value);
        }
    }
}
