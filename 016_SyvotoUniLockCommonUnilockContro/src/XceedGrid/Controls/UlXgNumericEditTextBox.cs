namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    using Xceed.Editors;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// This class defines a wintextBox control.
    /// </summary>
    [Description("Xceed grid edit textBox control for numerics")]
    public class UlXgNumericEditTextBox : WinTextBox
    {
        /// <summary>
        /// Permits the culture's negative sign to be typed and kept by the text-changed cleanup; no
        /// range check is applied here.
        /// </summary>
        public bool AllowNegative
        {
            get;
            set;
        }

        public bool AllowSpace
        {
            get;
            set;
        }

        public bool AllowDecimal
        {
            get;
            set;
        }

        /// <summary>
        /// When true, text is parsed and shown as hexadecimal digits a-f/A-F, uppercase on output.
        /// </summary>
        public bool IsHex
        {
            get;
            set;
        }

        public long? Maximum
        {
            get;
            set;
        }

        public long? Minimum
        {
            get;
            set;
        }

        /// <summary>
        /// Value that maps to and from an empty text box; when null, empty text reads as 0.
        /// </summary>
        public long? Empty
        {
            get;
            set;
        }

        /// <summary>
        /// Reading parses the current text and clamps it, as typed text may still be below Minimum;
        /// writing clamps to Minimum/Maximum before formatting.
        /// </summary>
        public long Value
        {
            get
            {
                return this.GetLimitedValue(this.GetValue(this.Text));
            }

            set
            {
                this.Text = this.GetText(this.GetLimitedValue(value));
            }
        }


        /// <summary>
        /// Drops any keystroke that IsCharValid rejects; backspace (8) is always let through so the
        /// user can delete.
        /// </summary>
        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            //filter the key pressed
            if ((e.KeyChar != 8 /*backspace*/) && (!this.IsCharValid(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Rewrites Text on every change: strip invalid chars, parse, clamp, reformat. A value from 0
        /// up to Minimum is kept, as the next digits may still bring it within the limits. Text that
        /// is valid char by char but not a number, such as a lone "-" or a group separator, makes
        /// long.Parse throw.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            //formats values on screen according to control definitions
            long value = this.GetValue(this.RemoveInvalidChars(this.Text));
            this.Text = this.GetText(((value >= 0) && (value < this.Minimum)) ? value : this.GetLimitedValue(value));
        }

        /// <summary>
        /// The decimal and group separators and the negative sign come from the current culture, so
        /// accepted keys change with the user's locale.
        /// </summary>
        private bool IsCharValid(char ch)
        {
            //any numeric
            if (char.IsDigit(ch))
            {
                return true;
            }
            
            if (this.IsHex
                && ((ch >= 'a' && ch <= 'f') || (ch >= 'A' && ch <= 'F')))
            {
                return true;
            }

            if (this.AllowSpace
                && (ch == ' '))
            {
                return true;
            }
            
            if (this.AllowDecimal
                || this.AllowNegative)
            {
                NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;

                string decimalSeparator = format.NumberDecimalSeparator;
                string groupSeparator = format.NumberGroupSeparator;
                string negative = format.NegativeSign;

                string strChar = ch.ToString();

                //decimal separator & group separator
                if (this.AllowDecimal
                    && (strChar.Equals(decimalSeparator) || strChar.Equals(groupSeparator)))
                {
                    return true;
                }

                //negative sign
                if (this.AllowNegative
                    && strChar.Equals(negative))
                {
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Index is only advanced when the char is kept, because Remove shifts the next char into
        /// the current slot.
        /// </summary>
        private string RemoveInvalidChars(string scanText)
        {
            int index = 0;
            while (index < scanText.Length)
            {
                if (!this.IsCharValid(scanText[index]))
                {
                    scanText = scanText.Remove(index, 1);
                    continue;
                }

                ++index;
            }
            return scanText;
        }

        /// <summary>
        /// Maximum is checked first, so if Minimum exceeds Maximum a high value returns Maximum and
        /// a low one returns Minimum.
        /// </summary>
        private long GetLimitedValue(long value)
        {
            if ((this.Maximum != null)
                && (value > this.Maximum))
            {
                return (long)this.Maximum;
            }

            if ((this.Minimum != null)
                && (value < this.Minimum))
            {
                return (long)this.Minimum;
            }

            return value;
        }

        [SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Int64.Parse(System.String)", Justification = "Reviewed.")]
        private long GetValue(string text)
        {
            // Empty text never reaches long.Parse; it becomes Empty, or 0 when Empty is null.
            if (text.Equals(string.Empty))
            {
                //empty treatment
                if (this.Empty != null)
                {
                    return (long)this.Empty;
                }

                //default value
                return 0;
            }

            // AllowHexSpecifier takes digits only, with no "0x" prefix and no sign; "FF" parses to
            // 255.
            if (this.IsHex)
            {
                return long.Parse(
                    text, NumberStyles.AllowHexSpecifier);
            }

            // Parses with the current culture.
            return long.Parse(text);
        }

        private string GetText(long value)
        {
            //empty treatment
            if ((this.Empty != null)
                && (value == this.Empty))
            {
                return string.Empty;
            }

            // Hex output of a negative long is its two's complement, for example -1 becomes
            // FFFFFFFFFFFFFFFF.
            if (this.IsHex)
            {
                return string.Format(
                    CultureInfo.CurrentCulture, "{0:X}", value);
            }

            return value.ToString(CultureInfo.CurrentCulture);
        }
    }
}
