using System;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls;
using System.ComponentModel;
using System.Reflection;
using System.IO;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class UniLockAboutBox : UIBase
    {
        /// <param name="versionNumberStr"> Version nummer i skirmet x.x</param>
        /// <param name="revisionStr">Revision nummer i format yy-mm-dd</param>
        public UniLockAboutBox(string titleStr, string appNameStr, string versionNumberStr, string revisionStr,
                               string copyrightStr, string licenceNumberStr, string expireDateStr)
        {
            InitializeComponent();
            InitAboutBox(titleStr, appNameStr, versionNumberStr, revisionStr, copyrightStr, licenceNumberStr, expireDateStr);
        }
        /// <summary>
        /// The licence number and expiry date are set to empty, so those labels show nothing.
        /// </summary>
        public UniLockAboutBox(string titleStr, string appNameStr, string versionNumberStr, string revisionStr, string copyrightStr)
        {
            InitializeComponent();
            InitAboutBox(titleStr, appNameStr, versionNumberStr, revisionStr, copyrightStr, "", "");
        }
        public UniLockAboutBox(string licenceNumberStr, string expireDateStr)
        {
            InitializeComponent();
            InitAboutBox("", "", "", "", "", licenceNumberStr, expireDateStr);
        }
        /// <summary>
        /// Leaves every label with its designer text until one of the Init or Set methods is
        /// called.
        /// </summary>
        public UniLockAboutBox()
        {
            InitializeComponent();
        }

        public void InitAboutBox(string titleStr, string appNameStr, string versionNumberStr, string revisionStr,
                                string copyrightStr, string licenceNumberStr, string expireDateStr)
        {
            SetCopyrightText(copyrightStr);
            SetLicenceNumberText(licenceNumberStr);
            SetExpireDateText(expireDateStr);
        }
        public void InitAboutBox(string licenceNumberStr, string expireDateStr)
        {
            InitAboutBox("", "", "", "", "", licenceNumberStr, expireDateStr);
        }

        /// <summary>
        /// The arguments map in order onto the name/version caption, version number, build number,
        /// revision caption and revision number labels. Despite the parameter names, the first goes
        /// to lblAppNameVersion and the second to lblVersionNumber.
        /// </summary>
        public void InitLicenceAndRevision(string licenceNumberText, string licenceNumber,
                                                                    string buildNumber,
                                                                    string revisionText,
                                                                    string revisionNumber)
        {
            this.lblAppNameVersion.Text = licenceNumberText;
            this.lblVersionNumber.Text = licenceNumber;
            this.lblBuildNumber.Text = buildNumber;
            this.lblRevision.Text = revisionText;
            this.lblRevisionNumber.Text = revisionNumber;
        }

        /// <summary>
        /// SetCopyrightText 
        /// </summary>
        public void SetCopyrightText(string copyrightStr)
        {
            if (copyrightStr == "")
            {
                copyrightStr = ApplicationCopyright;
            }
            this.lblCopyright.Text = copyrightStr;
        }
        public void SetLicenceNumberText(string licenceNumberStr)
        {
            this.lblLicensNumber.Text = licenceNumberStr;
        }
        public void SetExpireDateText(string expireDateStr)
        {
            this.lblExpireDate.Text = expireDateStr;
        }
        #region Assembly Attribute Accessors
        /// <summary>
        /// Get the title for this assembly (if one is defined)
        /// </summary>
        /// <remarks>
        /// If no title is defined, the name of the executable
        /// file is used as the app title
        /// </remarks>
        public string AssemblyTitle
        {
            // The title is read from the assembly containing this form, not from the executable
            // that started the process.
            get
            {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes
                                                            (typeof(AssemblyTitleAttribute), false);
                // If at least one was found, return it
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // An empty title attribute is treated the same as no attribute at all. In both
                    // cases the name is taken from the file.
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                // If no title was found, use the name of the .exe file
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// Get the version for this assemble as major.minor.build.revision
        /// </summary>
        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Get the last revision date of the executable or dll containing this code
        /// </summary>
        public DateTime AssemblyRevisionDate
        {
            get 
            {
                // Get the file's last modified date
                FileInfo Info = new FileInfo(Assembly.GetExecutingAssembly().Location);
                return Info.LastWriteTime;
            }
        }

        /// <summary>
        /// Returns the description for this assembly (if one is defined)
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes
                                                                (typeof(AssemblyDescriptionAttribute), false);
                // If at least one was found, return it
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// Get the product for this assembly (if one is defined)
        /// </summary>
        public string AssemblyProduct
        {
            get
            {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes
                                                                        (typeof(AssemblyProductAttribute), false);
                // If at least one was found, return it
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        /// <summary>
        /// Get the copyright for this assembly (if one is defined)
        /// </summary>
        public string AssemblyCopyright
        {
            get
            {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes
                                                                    (typeof(AssemblyCopyrightAttribute), false);
                // If at least one was found, return it
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        /// <summary>
        /// Returns the comapny for this assembly (if one is defined)
        /// </summary>
        public string AssemblyCompany
        {
            get
            {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes
                                                                    (typeof(AssemblyCompanyAttribute), false);
                // If at least one was found, return it
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        #region Application Attribute Accessors
        /// <summary>
        /// Get the title for the executing application (if one is defined)
        /// </summary>
        /// <remarks>
        /// If no title is defined, the name of the executable file is used as the app title
        /// </remarks>
        public string ApplicationTitle
        {
            get
            {
                // determine the current assembly
                Assembly assembly = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly());
                if (assembly == null)
                {
                    return (string.Empty);
                }

                // Get all Title attributes on this assembly
                object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

                // If at least one was found, return it
                if (attributes != null && attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // As with AssemblyTitle, an empty title falls back to the executable's file
                    // name.
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }

                // If no title was found, use the name of the .exe file
                return Path.GetFileNameWithoutExtension(assembly.CodeBase);
            }
        }

        /// <summary>
        /// Get the version for the executing application as major.minor
        /// </summary>
        public string ApplicationVersion
        {
            // The assembly here is never null in practice because the fallback is the executing
            // assembly. The check only guards against a null result.
            get
            {
                // determine the current assembly
                Assembly assembly = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly());
                if (assembly == null)
                {
                    return (string.Empty);
                }

                // Return version information with just major.minor
                Version version = assembly.GetName().Version;
                return String.Format("{0}.{1}", version.Major, version.Minor);
            }
        }

        /// <summary>
        /// Get the last revision date of the executable or dll containing this code
        /// </summary>
        public DateTime ApplicationRevisionDate
        {
            get
            {
                // First, determine the current assembly
                string file = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).CodeBase;
                if (file.StartsWith("file:///"))
                {
                    file = file.Remove(0, 8);
                    // Unescaping must come after the prefix is removed. Without it, encoded
                    // characters such as %20 stay in the path and FileInfo looks for a file with
                    // that literal name.
                    file = Uri.UnescapeDataString(file);
                }
                // Now, get the file's last modified date
                FileInfo info = new FileInfo(file);
                // LastWriteTime is in local time and reflects when the file was last written on
                // this machine. It is not necessarily the build date.
                return info.LastWriteTime;
            }
        }

        /// <summary>
        /// Get the description for the executing application (if one is defined)
        /// </summary>
        public string ApplicationDescription
        {
            get
            {
                // determine the current assembly
                Assembly assembly = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly());

                // Get all Description attributes on this assembly
                object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);

                // If at least one was found, return it
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }


        /// <summary>
        /// Get the product for the executing application (if one is defined)
        /// </summary>
        public string ApplicationProduct
        {
            get
            {
                // determine the current assembly
                Assembly assembly = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly());

                // Get all Product attributes on this assembly
                object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);

                // If at least one was found, return it
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        /// <summary>
        /// Get the copyright information for the executing application (if one is defined)
        /// </summary>
        public string ApplicationCopyright
        {
            get
            {
                // determine the current assembly
                Assembly assembly = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly());

                // Get all Copyright attributes on this assembly
                object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

                // If at least one was found, return it
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        /// <summary>
        /// Get the company information for the executing application (if one is defined)
        /// </summary>
        public string ApplicationCompany
        {
            get
            {
                // determine the current assembly
                Assembly assembly = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly());

                // Get all Company attributes on this assembly
                object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);

                // If at least one was found, return it
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        #region Event Handlers
        private void OKButtonClick(object sender, EventArgs e)
        {
            // The OK button also carries DialogResult.Cancel, so a dialog opened with ShowDialog
            // reports Cancel when it is closed this way.
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components container holds only designer-created components. Controls added to
            // the form are disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call must always run, even when there are no components, so that the form's
            // own handle and child controls are released.
            base.Dispose(disposing);
        }

        #endregion
    }
}
