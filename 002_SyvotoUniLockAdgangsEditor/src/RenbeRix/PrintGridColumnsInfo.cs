using System.Collections.Generic;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor.RenbeRix
{
    public class PrintGridColumnsInfo
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public PrintGridColumnsInfo()
        {
            // Starts with an empty list, so Columns is not null unless a caller sets it to null.
            Columns = new List<DataGridViewColumn>();
        }

        /// <summary>
        /// Gets or sets the Columns property.
        /// </summary>
        public List<DataGridViewColumn> Columns { get; set; }
    }
}
