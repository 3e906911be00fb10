/*
 * Lists SQL Server instances for the operator to choose from, filled when the form is first shown
 * and again on refresh. Filter picks the local or the network lookup, and the rows are sorted by
 * full name with that name in each row's Tag. Choosing copies the selected row's name to
 * SelectedServerInstance and sets ServerSelected; closing any other way leaves both unset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syvoto.General.Management.SqlServer;
using Syvoto.General.Management.SqlServer.Types;
using Syvoto.SharedLibrary.Tracing;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Lets the operator pick a SQL Server instance: the instances found on this computer (Filter
    /// Local) or on the network (Filter Network) are listed; the chosen one is SelectedServerInstance
    /// and ServerSelected tells whether one was chosen.
    /// </summary>
    public partial class DbServerlist : Form
    {
        public DbServerlist()
        {
            InitializeComponent();
            // The list is read in OnShown, so a caller can change Filter at any point before
            // showing the form.
            Filter = ServerListContains.Local;
        }

        public ServerListContains Filter { get; set; }

        public bool ServerSelected { get; private set; }

        public string SelectedServerInstance { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            FillServerList();
        }

        private void FillServerList()
        {
            Cursor = Cursors.WaitCursor;
            lvServers.Items.Clear();
            try
            {
                List<SQLEntity> servers = Filter == ServerListContains.Local ? SQLServer.GetSqlServersLocal() : SQLServer.GetSqlServers();
                foreach (var server in servers.OrderBy(s => s.Fullname))
                    lvServers.Items.Add(new ListViewItem(new[] { server.Fullname, server.Version?.ToString() ?? string.Empty }) { Tag = server.Fullname });
            }
            catch (Exception ex)
            {
                // A failed lookup is traced and swallowed; the list stays empty and the status
                // text then says that no server was found.
                SyvotoTrace.Tracer.TraceError("DbServerlist::FillServerList  Exception  {0}", ex.ToString());
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            lblStatus.Text = lvServers.Items.Count == 0 ? "Der blev ikke fundet nogen SQL Server." : string.Empty;
            if (lvServers.Items.Count > 0)
                lvServers.Items[0].Selected = true;
            // Called directly so that the OK button is also disabled when the list is empty and no
            // selection event fires.
            UpdateOkButton(null, EventArgs.Empty);
        }

        private void UpdateOkButton(object sender, EventArgs e)
        {
            btnOk.Enabled = lvServers.SelectedItems.Count == 1;
        }

        private void BtnRefreshClick(object sender, EventArgs e)
        {
            FillServerList();
        }

        private void BtnOkClick(object sender, EventArgs e)
        {
            // A double-click also lands here, so the selection is checked again rather than
            // relying on the button's Enabled state.
            if (lvServers.SelectedItems.Count != 1)
                return;

            SelectedServerInstance = (string)lvServers.SelectedItems[0].Tag;
            ServerSelected = true;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
