namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    /// <summary>
    /// Generic class to store the OID and Text of combo box elements
    /// </summary>
    public class ComboBoxElement<T>
    {
        public T OID { get; set; }
        public string Name { get; set; }

        public ComboBoxElement(T OID, string Name)
        {
            this.OID = OID;
            this.Name = Name;
        }

        /// <summary>
        /// Returns Name so the combo box shows the text while OID keeps the id.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
