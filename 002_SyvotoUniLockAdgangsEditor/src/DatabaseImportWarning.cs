using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// The notice the data import shows while it converts a database: the import runs in the
    /// background and the data are not complete until the import window reports it has finished.
    /// </summary>
    public partial class DatabaseImportWarning : Form
    {
        public DatabaseImportWarning()
        {
            InitializeComponent();
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            Close();
        }
    }
}
