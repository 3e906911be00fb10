/*
 * Answers whether a licence right is granted, using the LicenseInfoContainer supplied at
 * construction, and can show a message box when it is not. All HasPermissionTo overloads lead into
 * CheckPermissions. It applies the demo-mode and LicensingDisabled shortcuts first, then looks the
 * right up among the container's ActualRights through GetActivePermission.
 */
using System.Text;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using System.Linq;

namespace Syvoto.UniLock.Common.CommonClassLib
{
    public class RightsCheck
    {
        readonly LicenseInfoContainer m_RightsContainer;

        public RightsCheck(LicenseInfoContainer rightsContainer)
        {
            m_RightsContainer = rightsContainer;
        }

        /// <summary>
        /// Tjekker om der er givet den rettighed i licensen, og om rettigheden er aktiveret.
        /// </summary>
        public bool HasPermissionTo(LicenseRight wantedPermission, bool showErrorWhenDenied, bool disregardDemoMode)
        {
            return CheckPermissions(wantedPermission, showErrorWhenDenied, null, disregardDemoMode);
        }

        /// <summary>
        /// Same as HasPermissionTo(wantedPermission, showErrorWhenDenied = true)
        /// </summary>
        public bool HasPermissionTo(LicenseRight wantedPermission, string objectName, bool disregardDemoMode = false)
        {
            return CheckPermissions(wantedPermission, true, objectName, disregardDemoMode);
        }

        /// <summary>
        /// For querying permissions only, no error message will be shown if denied.
        /// </summary>
        public bool HasPermissionTo(LicenseRight wantedPermission, bool disregardDemoMode = false)
        {
            // Resolves to the three-argument overload above, with showErrorWhenDenied false.
            return HasPermissionTo(wantedPermission, false, disregardDemoMode);
        }

        /// <summary>
        /// Returnerer den aktive ProgramRight, eller null hvis retingheden ikke er aktiv.
        /// </summary>
        public ProgramRight GetActivePermission(LicenseRight wantedPermission)
        {
            // SingleOrDefault throws InvalidOperationException if ActualRights holds more than one
            // entry with this RightID.
            return m_RightsContainer.ActualRights.SingleOrDefault(n => n.RightID == wantedPermission);
        }

        bool CheckPermissions(LicenseRight wantedPermission, bool showErrorWhenDenied, string objectName, bool disregardDemoMode = false)
        {
            // With a demo licence, every right except Sync is granted without a lookup unless
            // disregardDemoMode is set; Sync is always checked against the rights.
            if (m_RightsContainer.LicenseAndFileInfo.IsDemo && wantedPermission != LicenseRight.Sync && !disregardDemoMode)
                return true;

            // LicensingDisabled is granted whether or not the licence is a demo.
            if (wantedPermission == LicenseRight.LicensingDisabled)
                return true;

            var hasPermission = GetActivePermission(wantedPermission) != null;

            if (!hasPermission && showErrorWhenDenied)
                ShowPermissionDenied(objectName, ProgramLicense.GetModuleName(125, 256u, wantedPermission));

            return hasPermission;
        }

        void ShowPermissionDenied(string objectName, string moduleName)
        {
            var sb = new StringBuilder();

            // With an object name, the message names the object and the module and says the
            // changes can't be saved; otherwise a generic no-licence text is shown.
            if (!string.IsNullOrEmpty(objectName))
            {
                sb.AppendFormat("{0} er ændret,", objectName);
                sb.AppendLine();
                sb.AppendFormat("men der er ikke licens til '{0}'.", moduleName);
                sb.AppendLine();
                sb.AppendLine();
                sb.Append("Ændringerne kan ikke gemmes!");
            }
            else
                sb.Append("Der er ikke licens til dette modul.");

            UMessageBox.Show(sb.ToString(), "UniLock Adgangseditor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
