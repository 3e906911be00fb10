/*
 * Fills an about dialog, built on UniLockAboutBox, with licence and installation details when it
 * loads. The load handler first passes the licence-number and update-agreement lines to the base
 * class, then the version and revision header, then vendor and installation-site text, then a grid
 * of every right this program can have marked with those actually granted, and last a file list
 * with the installation folder and the cfg file's path, timestamp and size. All licence data is
 * read from ULLicense.Instance. A button added in the designer opens a system overview window.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Conversion;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using System.Reflection;
using System.IO;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class AboutBox : UniLockAboutBox
    {
        private const int InstallPlaceData = 5;
        private const int VendorData = 4;

        public AboutBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the last write time, three spaces and, if asked, a size in decimal units using
        /// integer division: 999 bytes gives "999 byte", 1500 gives "1 kB", 2,500,000 gives "2 MB".
        /// FileInfo.Length throws FileNotFoundException for a missing file, so the only caller
        /// checks File.Exists first.
        /// </summary>
        public string ShowFileDateTimeAndSize(string fileInformation, bool sizeWanted)
        {
            FileInfo fileInfo = new FileInfo(fileInformation);
            string val = fileInfo.LastWriteTime.ToString() + "   ";
            if (sizeWanted)
            {
                if (fileInfo.Length < 1000)
                    val += fileInfo.Length.ToString() + " byte";
                else if (fileInfo.Length < 1000000)
                    val += (fileInfo.Length / 1000).ToString() + " kB";
                else
                    val += (fileInfo.Length / 1000000).ToString() + " MB";
            }
            return val;
        }
        /// <summary>
        /// Runs once, through the form's Load event wired in the designer, so every control it
        /// fills already exists.
        /// </summary>
        private void AboutBoxLoad(object sender, EventArgs e)
        {
            ShowLicenseNumber();
            InitLicenceAndRevision("UniLock Adgangseditor  Version", GetVersionNumber(), GetBuildNumber(),
                "Revision", FormatUtils.FormatTime_YMD(ConfigUtils.GetProgramRevision()));

            this.listViewFiler.Columns[0].Width = 105;

            // Find vendor and install location strings
            if (null != ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.VendorStrings)
            {
                System.Text.StringBuilder VendorString = new System.Text.StringBuilder();
                VendorString.AppendLine();
                foreach (CustomerStringType csType in Enum.GetValues(typeof(CustomerStringType)).Cast<CustomerStringType>().Distinct())
                {
                    VendorString.Append(ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.CustomerStrings.GetString(csType));
                    VendorString.AppendLine();
                }
                // The installation-site label shows the customer strings; the supplier label below
                // shows the vendor strings.
                this.labelInstallationssted.Text = VendorString.ToString();

                VendorString = new System.Text.StringBuilder();
                VendorString.AppendLine();
                foreach (VendorStringType vsType in Enum.GetValues(typeof(VendorStringType)).Cast<VendorStringType>().Distinct())
                {
                    VendorString.Append(ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.VendorStrings.GetString(vsType));
                    VendorString.AppendLine();
                }
                this.labelLeverandoer.Text = VendorString.ToString();
            }
            else
            {
                // Without vendor strings both labels are cleared instead of keeping their designer
                // text.
                this.labelInstallationssted.Text = string.Empty;
                this.labelLeverandoer.Text = string.Empty;
            }

            BindModuleInfo(ULLicense.Instance.LicenseInfo.ActualRights);

            // Rows holding a single space act as visual spacers; the "Licensfil" row has no value
            // sub-item.
            this.listViewFiler.Items.Add(" ");
            this.listViewFiler.Items.Add("Installationsmappe: ").SubItems.Add(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
            this.listViewFiler.Items.Add(" ");

            this.listViewFiler.Items.Add("Licensfil: ");
            this.listViewFiler.Items.Add(" ");
            ListViewItem item1 = this.listViewFiler.Items.Add("Cfg-fil: ");
            // The existence check guards the file-info call below and replaces the path with a
            // not-found message.
            if (File.Exists(ULLicense.Instance.LicenseInfo.CfgFileInformation.CfgFilePath))
            {
                item1.SubItems.Add(ULLicense.Instance.LicenseInfo.CfgFileInformation.CfgFilePath);
                this.listViewFiler.Items.Add(" ").SubItems.Add(ShowFileDateTimeAndSize(ULLicense.Instance.LicenseInfo.CfgFileInformation.CfgFilePath, true));
                // DateTime.MinValue means no generating time is recorded, so that row is left out.
                if (ULLicense.Instance.LicenseInfo.CfgFileInformation.CfgFileGeneratingTime != DateTime.MinValue)
                    this.listViewFiler.Items.Add("Genereret: ").SubItems.Add(FormatUtils.FormatTime_YMD_HM(ULLicense.Instance.LicenseInfo.CfgFileInformation.CfgFileGeneratingTime));
            }
            else
                item1.SubItems.Add("Fil ikke fundet");

        }

        /// <summary>
        /// Returned as text so it can go straight into the version header.
        /// </summary>
        private string GetBuildNumber()
        {
            return ConfigUtils.GetProgramBuildNumber().ToString();
        }


        private string GetVersionNumber()
        {
            Version version = ConfigUtils.GetProgramVersion();
            return String.Format("{0}.{1}", version.Major, version.Minor);
        }
        private void ShowLicenseNumber()
        {
            string s1, s2;
            // Only the demo-mode bit (set when no licence is read) is tested, so other status bits
            // set alongside it do not hide the licence number.
            if ((ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.Status & LicenseFlags.DemoMode) == 0)
            {
                s1 = "Licensnummer: " + ConvertUtil.ConvertToHexString((long)ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.LicenseNumber, 2);
                s2 = "Opdateringsaftale udløber: " + FormatUtils.FormatTime_YMD(ULLicense.Instance.LicenseInfo.SpecificLicenseInfo.LastUpgradeDate);
            }
            else
            {
                // Der er ingen licens
                s1 = "Licensnummer: 00.00.00.00 - Ingen licens";
                s2 = "Opdateringsaftale udløber: --";
            }

            // Both lines go to the base class in either case, so the labels never keep stale text.
            InitAboutBox(s1, s2);
        }

        /// <summary>
        /// Lists every right the program can possibly have, not only the granted ones, so the user
        /// sees what is missing. Numeric rights show a text cell starting at "0", the others a
        /// check box starting unchecked; a granted right with the same RightID overwrites that
        /// value. Example: a numeric right granted with RightValue 5 shows "5", an ungranted switch
        /// stays unchecked.
        /// </summary>
        private void BindModuleInfo(List<ProgramRight> rights)
        {
            List<ProgramRight> allRights;
            ProgramLicense.GetPossibleProgramRights(out allRights, (byte)SoftwareNumber.AdgangsEditor, 0x100);

            // Rows and columns are cleared first, so building the grid again does not duplicate
            // them.
            this.dgvModules.Rows.Clear();
            this.dgvModules.Columns.Clear();
            this.dgvModules.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dgvModules.RowHeadersVisible = false;
            this.dgvModules.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            this.dgvModules.Font = this.Font;
            this.dgvModules.RowTemplate.Height = 18;
            this.dgvModules.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dgvModules.RowTemplate.DefaultCellStyle.Padding = new Padding(1, 1, 1, 1);
            // Selection colours match the normal window colours, so a clicked cell does not look
            // highlighted in this read-only display.
            this.dgvModules.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.dgvModules.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;

            DataGridViewColumn colValue = new DataGridViewColumn()
            {
                Width = 40,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                CellTemplate = new DataGridViewTextBoxCell() { ValueType = typeof(string) }
            };
            DataGridViewColumn colDescription = new DataGridViewColumn()
            {
                Width = 440,
                Resizable = DataGridViewTriState.False,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                CellTemplate = new DataGridViewTextBoxCell() { ValueType = typeof(string) }
            };
            this.dgvModules.Columns.Add(colValue);
            this.dgvModules.Columns.Add(colDescription);

            foreach (ProgramRight module in allRights)
            {
                // The cell type is chosen per row, overriding the column's text-box template for
                // switch-type rights.
                DataGridViewRow row = new DataGridViewRow() { Height = 18 };
                if (module.CanHaveNumber)
                {
                    row.Cells.Add(new DataGridViewTextBoxCell());
                    row.Cells[0].Value = "0";
                }
                else
                {
                    row.Cells.Add(new DataGridViewCheckBoxCell());
                    row.Cells[0].Value = "false";
                }
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells[1].Value = module.RightName;

                foreach (ProgramRight right in rights)
                {
                    if (module.RightID == right.RightID)
                    {
                        // Only the first grant with a matching RightID counts; later duplicates
                        // are ignored because of the break.
                        row.Cells[0].Value = module.CanHaveNumber ? right.RightValue.ToString() : "true";
                        break;
                    }
                }

                this.dgvModules.Rows.Add(row);
            }
        }

        private void OnShowSystemOverview(object sender, EventArgs e)
        {
            // The overview window is opened through WindowManager rather than created here.
            WindowManager.ShowNonPersistedChild<SystemOverview>(false);
        }
    }
}
