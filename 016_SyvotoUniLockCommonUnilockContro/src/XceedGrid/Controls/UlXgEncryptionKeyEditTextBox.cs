/*
 * Text box for entering an encryption key as hexadecimal. The key-press handler upper-cases each
 * typed character and rejects anything other than 0-9, A-F or backspace. The text-changed handler
 * upper-cases the whole text and strips out every invalid character.
 */
using System;
using System.Windows.Forms;
using Xceed.Editors;

namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls
{
    [System.ComponentModel.Description("Xceed grid edit textBox control for encryption key")]
    public class UlXgEncryptionKeyEditTextBox : WinTextBox
    {
        #region Public

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        #endregion // Public

        #region Private

        private void OnKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Upper-casing before the check lets lower-case a-f pass as A-F.
            e.KeyChar = Char.ToUpper(e.KeyChar);
            base.OnKeyPress(e);

            if (  e.KeyChar != (char)Keys.Back && !IsCharValid(e.KeyChar))
                e.Handled = true;
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            // For example, "1a-g2" becomes "1A-G2" after upper-casing and then "1A2" after
            // stripping.
            Text = RemoveInvalidChars(Text.ToUpper());
        }


		private bool IsCharValid(char ch)
		{
			//Only letters between the A and F are valid in hex 

			if (Char.IsDigit(ch))
				return true;

			if (ch >= 'A' && ch <= 'F')
				return true;
			
			return false;
		}

		private string RemoveInvalidChars(string scanText)
		{
		    int i = 0;

            while (i < scanText.Length)
            {
                if (!IsCharValid(scanText[i]))
                {
                    // The index is not advanced after a removal because the next character has
                    // just moved into position i.
                    scanText = scanText.Remove(i, 1);
                }
                else
                {
                    i++;
                }
            }
		    
			return scanText;
		}

		#endregion  // Private
	}
}
