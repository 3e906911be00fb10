using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// TextBox that accepts numeric input only.
    /// </summary>
    [Description("TextBox control for Numerics")]
    public class NumericTextBox : System.Windows.Forms.TextBox
    {
        public NumericTextBox()
        {  }

        bool allowNegative = true;
        bool allowSpace = false;
        bool allowDecimal = false;
        bool isHex = false;

        /// <summary>
        /// Whether the character is valid
        /// </summary>
        /// <returns>Whether the character is valid</returns>
        protected bool IsCharValid(char ch)
        {
            // Digits are always valid; hex letters, space, separators and the negative sign each
            // depend on their own switch.
            bool result = true;
            
            if (!Char.IsDigit(ch))
            {
                // We need to check for whether hex is allowed
                if (!isHex || !(((ch >= 'a') && (ch <= 'f')) || ((ch >= 'A') && (ch <= 'F'))))
                {
                    if (!allowSpace || (ch != ' '))
                    {
                        // We need to check for whether decimal point or negative sign is allowed
                        if (allowDecimal || allowNegative)
                        {
                            System.Globalization.NumberFormatInfo nfi = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;
                            string nds = nfi.NumberDecimalSeparator;
                            string ngs = nfi.NumberGroupSeparator;
                            string nns = nfi.NegativeSign;

                            string currSymbol = ch.ToString();
                            // Separators from the current culture are single characters in common
                            // cultures; a multi-character separator never equals one typed
                            // character, so it can never be entered.
                            if (!((allowDecimal && (currSymbol.Equals(nds) || currSymbol.Equals(ngs))) ||
                                (allowNegative && (currSymbol.Equals(nns)))))
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Remove all invalid chars from a string
        /// </summary>
        protected string RemoveInvalidChars(string ScanText)
        {
            int i = 0;
            while (i < ScanText.Length)
            {
                if (!IsCharValid(ScanText[i]))
                {
                    // Removing shifts the next character into position i, so i advances only when
                    // the character is kept.
                    ScanText = ScanText.Remove(i,1);
                }
                else
                {
                    i++;
                }
            }
            
            return ScanText;
        }
        
        /// <summary>
        /// Raises the System.Windows.Forms.Control.KeyPress event.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Allow the back key
            if (e.KeyChar != 8)
            {
                if (!IsCharValid(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }
        
        /// <summary>
        /// Raises the System.Windows.Forms.Control.TextChanged event.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            // Assigning Text raises TextChanged again, so this method re-enters once; the second
            // pass finds nothing to strip and the assignment leaves the text as is. Setting Text
            // also moves the caret, so pasted or typed text that loses characters may place it at
            // the start.
            this.Text = RemoveInvalidChars(this.Text);
            base.OnTextChanged(e);
        }
        
        
        /// <summary>
        /// All invalid characters that are the result of invalid input are removed from text box
        /// before conversion
        /// </summary>
        public int IntValue
        {
            get 
            {
                // Empty text reads as zero; text made only of allowed signs, such as a lone minus
                // sign or a space, still reaches the parser and can throw a FormatException.
                if (this.Text.Equals(""))
                    return 0;
                else if (IsHex) 
                    return Int32.Parse(this.Text, System.Globalization.NumberStyles.AllowHexSpecifier);
                else
                    return Int32.Parse(this.Text);
            }
        }
        
        /// <summary>
        /// All invalid characters that are the result of invalid input are
        /// removed from text box before conversion 
        /// </summary>
        public decimal DecimalValue
        {
            get 
            { 
                // Hex letters are accepted into the text when IsHex is on, but this decimal parse
                // does not read them and throws on input like "1A".
                if (this.Text.Equals(""))
                    return decimal.Zero;
                else
                    return decimal.Parse(this.Text);
            }
        }

        
        #region control properties
        [Category("Numeric control Properties"), DescriptionAttribute("Allow negative")]
        public bool AllowNegative
        {
            get
            {
                return allowNegative;
            }
            set
            {
                allowNegative = value;
            }
        }
        
        [Category("Numeric control Properties"), DescriptionAttribute("Allow space")]
        public bool AllowSpace
        {
            get
            {
                return allowSpace;
            }
            set
            {
                allowSpace = value;
            }
        }

        [Category("Numeric control Properties"), DescriptionAttribute("Allow decimal")]
        public bool AllowDecimal
        {
            get
            {
                return allowDecimal;
            }
            set
            {
                allowDecimal = value;
            }
        }

        [Category("Numeric control Properties"), DescriptionAttribute("Hex number")]
        public bool IsHex
        {
            get
            {
                return isHex;
            }
            set
            {
                isHex = value;
            }
        }
        #endregion
    }
}
