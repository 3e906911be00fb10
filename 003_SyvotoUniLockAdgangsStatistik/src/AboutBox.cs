/*
 * Fills a two-column list with caption and value rows when the form loads, using the four
 * properties that the caller sets before showing it. The licence, the configuration info and the
 * rights are each optional and are skipped or replaced when null. CfgSoftware must be set, because
 * its fields are read directly.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.AdgangsStatistik
{
    /// <summary>
    /// Shows the program, its licence and the licensed rights that MainWindow read at start.
    /// </summary>
    public class AboutBox : Form
    {
        /// <summary>
        /// The header is hidden, so the two columns added in the constructor (160 and 300 wide)
        /// show only their rows.
        /// </summary>
        private readonly ListView m_List = new ListView { Dock = DockStyle.Fill, View = View.Details, HeaderStyle = ColumnHeaderStyle.None, FullRowSelect = true };

        public AboutBox()
        {
            Text = "Om Adgangsstatistik";
            ClientSize = new System.Drawing.Size(480, 360);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            m_List.Columns.Add("", 160);
            m_List.Columns.Add("", 300);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(m_List);
            Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = ok;
            Load += AboutBoxLoad;
        }

        public dbLicense Licenseinfo { get; set; }
        public CfgSoftware CfgSoftware { get; set; }
        public CfgInformation CfgInfo { get; set; }
        public List<ProgramRight> Rights { get; set; }

        private void Add(string caption, string value)
        {
            // The caption goes in the first column and the value in a sub-item; a null value shows
            // as an empty cell.
            m_List.Items.Add(caption).SubItems.Add(value ?? string.Empty);
        }

        private void AboutBoxLoad(object sender, EventArgs e)
        {
            // A null or empty software name falls back to the product name of the running
            // application.
            Add("Program: ", string.IsNullOrEmpty(CfgSoftware.SoftwareName) ? Application.ProductName : CfgSoftware.SoftwareName);
            Add("Version: ", Application.ProductVersion);
            Add("Revision: ", CfgSoftware.Revision.ToShortDateString());

            // A demo licence or no licence shows "Ingen licens". Otherwise the number is shown as
            // eight uppercase hex digits, e.g. 255 gives "000000FF".
            if (Licenseinfo != null && !Licenseinfo.IsDemo)
                Add("Licensnummer: ", Licenseinfo.LicenseNumber.ToString("X8"));
            else
                Add("Licensnummer: ", "Ingen licens");

            if (CfgInfo != null)
            {
                Add("Opdateringsaftale udløber: ", CfgInfo.LastUpgradeDate.ToShortDateString());
                // There is one row per distinct enum value, and Distinct drops names that share a
                // value. Only the value 0 gets a caption, so the other rows appear as continuation
                // lines under it.
                if (CfgInfo.CustomerStrings != null)
                    foreach (CustomerStringType type in Enum.GetValues(typeof(CustomerStringType)).Cast<CustomerStringType>().Distinct())
                        Add(type == 0 ? "Installationssted: " : "", CfgInfo.CustomerStrings.GetString(type));
                if (CfgInfo.VendorStrings != null)
                    foreach (VendorStringType type in Enum.GetValues(typeof(VendorStringType)).Cast<VendorStringType>().Distinct())
                        Add(type == 0 ? "Leverandør: " : "", CfgInfo.VendorStrings.GetString(type));
            }

            if (Rights != null)
            {
                // A blank row separates the rights from the rows above.
                Add(" ", "");
                foreach (ProgramRight right in Rights)
                    Add(right.CanHaveNumber ? right.RightValue.ToString() : "", right.RightName);
            }
        }
    }
}
