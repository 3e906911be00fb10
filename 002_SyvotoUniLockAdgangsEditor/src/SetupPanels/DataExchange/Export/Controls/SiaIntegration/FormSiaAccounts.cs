using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Export.Controls.SiaIntegration
{
    /// <summary>
    /// Dialog editing the SIA customer accounts of an export channel: account number, name and
    /// encryption key (hex). Changes go straight into the list given to <see cref="Populate"/>, and
    /// <see cref="Updated"/> is raised after each one. An account still in use by the channel
    /// (its Guid given to <see cref="Init"/>) cannot be deleted.
    /// </summary>
    public class FormSiaAccounts : Form
    {
        private const int COLUMN_ACCOUNT_NUMBER = 0;
        private const int COLUMN_NAME = 1;
        private const int COLUMN_ENCRYPTION_KEY = 2;

        private DataGridView dgvAccounts;
        private Button btAdd;
        private Button btDelete;
        private Button btClose;
        private Label laDescription;
        private List<ExportDriverSetupSiaAccount> m_Accounts = new List<ExportDriverSetupSiaAccount>();
        private HashSet<Guid> m_UsedAccounts = new HashSet<Guid>();
        private bool m_Populating;

        public FormSiaAccounts()
        {
            InitializeComponent();
        }

        public event EventHandler Updated;

        /// <summary>
        /// The accounts the channel uses now; they cannot be deleted.
        /// </summary>
        public void Init(IEnumerable<Guid> usedAccounts)
        {
            m_UsedAccounts = new HashSet<Guid>(usedAccounts.Where(g => g != Guid.Empty));
        }

        /// <summary>
        /// Shows the accounts of the list, which the dialog then edits in place.
        /// </summary>
        public void Populate(ref List<ExportDriverSetupSiaAccount> accounts)
        {
            if (accounts == null)
            {
                accounts = new List<ExportDriverSetupSiaAccount>();
            }
            m_Accounts = accounts;

            m_Populating = true;
            try
            {
                dgvAccounts.Rows.Clear();
                foreach (var account in m_Accounts)
                {
                    AddRow(account);
                }
            }
            finally
            {
                m_Populating = false;
            }
            UpdateButtons();
        }

        private void AddRow(ExportDriverSetupSiaAccount account)
        {
            int index = dgvAccounts.Rows.Add(account.AccountNumber.ToString(), account.Name, account.EncryptionKey);
            dgvAccounts.Rows[index].Tag = account;
        }

        private ExportDriverSetupSiaAccount SelectedAccount => dgvAccounts.CurrentRow?.Tag as ExportDriverSetupSiaAccount;

        private void UpdateButtons()
        {
            var account = SelectedAccount;
            btDelete.Enabled = account != null && !m_UsedAccounts.Contains(account.Guid);
        }

        /// <summary>
        /// A new account gets the next free account number and an empty key.
        /// </summary>
        private void UiOnAdd(object sender, EventArgs e)
        {
            long accountNumber = m_Accounts.Count == 0 ? 1 : m_Accounts.Max(a => a.AccountNumber) + 1;
            var account = new ExportDriverSetupSiaAccount(Guid.NewGuid(), string.Empty, accountNumber, string.Empty);
            m_Accounts.Add(account);

            m_Populating = true;
            AddRow(account);
            m_Populating = false;

            dgvAccounts.CurrentCell = dgvAccounts.Rows[dgvAccounts.Rows.Count - 1].Cells[COLUMN_NAME];
            UpdateButtons();
            Updated?.Invoke(this, EventArgs.Empty);
        }

        private void UiOnDelete(object sender, EventArgs e)
        {
            var account = SelectedAccount;
            if (account == null || m_UsedAccounts.Contains(account.Guid))
                return;

            m_Accounts.Remove(account);
            m_Populating = true;
            dgvAccounts.Rows.Remove(dgvAccounts.CurrentRow);
            m_Populating = false;
            UpdateButtons();
            Updated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The account number must be a positive number and the key hex digits only; the server
        /// checks the key length and the names when the channel is saved.
        /// </summary>
        private void UiOnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            string text = Convert.ToString(e.FormattedValue).Trim();
            string error = string.Empty;
            if (e.ColumnIndex == COLUMN_ACCOUNT_NUMBER && (!long.TryParse(text, out long number) || number < 0))
            {
                error = "Kontonummeret skal være et positivt tal.";
            }
            else if (e.ColumnIndex == COLUMN_ENCRYPTION_KEY && !text.All(Uri.IsHexDigit))
            {
                error = "Krypteringsnøglen må kun indeholde hexadecimale tegn (0-9, A-F).";
            }

            dgvAccounts.Rows[e.RowIndex].ErrorText = error;
            e.Cancel = error.Length > 0;
        }

        private void UiOnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (m_Populating || e.RowIndex < 0)
                return;

            var row = dgvAccounts.Rows[e.RowIndex];
            var account = row.Tag as ExportDriverSetupSiaAccount;
            if (account == null)
                return;

            string text = Convert.ToString(row.Cells[e.ColumnIndex].Value)?.Trim() ?? string.Empty;
            switch (e.ColumnIndex)
            {
                case COLUMN_ACCOUNT_NUMBER:
                    if (long.TryParse(text, out long number))
                        account.AccountNumber = number;
                    break;
                case COLUMN_NAME:
                    account.Name = text;
                    break;
                case COLUMN_ENCRYPTION_KEY:
                    account.EncryptionKey = text.ToUpperInvariant();
                    break;
            }
            Updated?.Invoke(this, EventArgs.Empty);
        }

        private void UiOnCurrentCellChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void InitializeComponent()
        {
            this.laDescription = new Label();
            this.dgvAccounts = new DataGridView();
            this.btAdd = new Button();
            this.btDelete = new Button();
            this.btClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).BeginInit();
            this.SuspendLayout();
            // 
            // laDescription
            // 
            this.laDescription.Location = new Point(12, 9);
            this.laDescription.Name = "laDescription";
            this.laDescription.Size = new Size(560, 30);
            this.laDescription.Text = "Kundekonti hos alarmcentralen. Krypteringsnøglen angives hexadecimalt; uden nøgle sendes data ukrypteret. "
                                      + "En konto der er i brug, kan ikke slettes.";
            // 
            // dgvAccounts
            // 
            this.dgvAccounts.AllowUserToAddRows = false;
            this.dgvAccounts.AllowUserToDeleteRows = false;
            this.dgvAccounts.AllowUserToResizeRows = false;
            this.dgvAccounts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvAccounts.Location = new Point(12, 45);
            this.dgvAccounts.MultiSelect = false;
            this.dgvAccounts.Name = "dgvAccounts";
            this.dgvAccounts.RowHeadersVisible = false;
            this.dgvAccounts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvAccounts.Size = new Size(560, 250);
            this.dgvAccounts.TabIndex = 0;
            this.dgvAccounts.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Kontonummer", Width = 100, MaxInputLength = 18 });
            this.dgvAccounts.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Navn", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            this.dgvAccounts.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Krypteringsnøgle", Width = 220, MaxInputLength = 64 });
            this.dgvAccounts.CellValidating += new DataGridViewCellValidatingEventHandler(this.UiOnCellValidating);
            this.dgvAccounts.CellValueChanged += new DataGridViewCellEventHandler(this.UiOnCellValueChanged);
            this.dgvAccounts.CurrentCellChanged += new EventHandler(this.UiOnCurrentCellChanged);
            // 
            // btAdd
            // 
            this.btAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btAdd.Location = new Point(12, 305);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new Size(90, 25);
            this.btAdd.TabIndex = 1;
            this.btAdd.Text = "&Tilføj";
            this.btAdd.Click += new EventHandler(this.UiOnAdd);
            // 
            // btDelete
            // 
            this.btDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btDelete.Enabled = false;
            this.btDelete.Location = new Point(108, 305);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new Size(90, 25);
            this.btDelete.TabIndex = 2;
            this.btDelete.Text = "&Slet";
            this.btDelete.Click += new EventHandler(this.UiOnDelete);
            // 
            // btClose
            // 
            this.btClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btClose.DialogResult = DialogResult.OK;
            this.btClose.Location = new Point(482, 305);
            this.btClose.Name = "btClose";
            this.btClose.Size = new Size(90, 25);
            this.btClose.TabIndex = 3;
            this.btClose.Text = "&Luk";
            // 
            // FormSiaAccounts
            // 
            this.AcceptButton = this.btClose;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 341);
            this.Controls.Add(this.laDescription);
            this.Controls.Add(this.dgvAccounts);
            this.Controls.Add(this.btAdd);
            this.Controls.Add(this.btDelete);
            this.Controls.Add(this.btClose);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.MinimumSize = new Size(480, 260);
            this.Name = "FormSiaAccounts";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
