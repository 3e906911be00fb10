namespace Syvoto.UniLock.Common.UnilockControls.XceedGrid.Controls
{
    /// <summary>
    /// View box with combo box as underlying box
    /// </summary>
    public class UlXgViewComboBox : UlXgViewTextBox
    {
        /// <summary>
        /// This value is stored with the control
        /// </summary>
        private object m_Value;
        /// <summary>
        /// Setting stores the object and immediately refreshes the displayed text.
        /// </summary>
        public object Value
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

        /// <summary>
        /// Refreshes the text
        /// </summary>
        protected void UpdateText()
        {
            this.Text = this.GetText();

            this.Invalidate();
        }

        /// <summary>
        /// Returns a text from an object
        /// </summary>
        /// <returns>Returns a text describing an object</returns>
        private string GetText()
        {
            //object to string
            if (this.Value != null)
            {
                // The displayed text is whatever the stored object's ToString returns; null shows
                // as empty.
                return this.Value.ToString();
            }

            return string.Empty;
        }
    }
}
