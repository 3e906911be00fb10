/*
 * Runs license and resource checks for the loader against the single open Editor form. PrepareStep
 * looks up that form and fails the step when none is open; ExecuteStep then hands
 * CheckSettingsAndShowWarnings to ExecuteGuiStep together with the form. Of the checks, only the
 * workstation-count test can return Failed, and when it does it also stops the poller service; the
 * disk, database and SQL Server checks only raise warning or error message boxes. The resource
 * warning builds one shared list of rows from several helpers, each of which appends its rows and
 * reports whether it added any.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.SystemStatus;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;
using Syvoto.UniLock.Common.UnilockCommonResources;
using SyvotoTrace = Syvoto.SharedLibrary.Tracing.SyvotoTrace;
using UnitMultiplyer = Syvoto.SharedLibrary.Formatting.PrefixValue.UnitMultiplyer;
using PrefixType = Syvoto.SharedLibrary.Formatting.PrefixValue.PrefixType;

namespace Syvoto.UniLock.AdgangsEditor.Loader.Step
{
    public class CheckLicenseAndResourcesStep : AELoadGuiStep
    {
        /// <summary>
        /// Set in PrepareStep and used as the owner for every form and message box the checks open,
        /// so ExecuteStep depends on PrepareStep having found it.
        /// </summary>
        private Editor m_Editor;

        #region Overrides of AELoadStepBase

        protected override void Describe()
        {
            Name        = "Check license";
            Description = "Undersøger licens og resourcer";
        }

        protected override void PrepareStep()
        {
            DebugInfo.AddMethodInfo();

            // SingleOrDefault gives null when no Editor form is open and throws when more than one
            // is open.
            m_Editor = Application.OpenForms.OfType<Editor>().SingleOrDefault();
            if(m_Editor == null)
            {
                SyvotoTrace.Tracer.TraceCritical(DebugInfo.GetMethodInfo("Unable to find Editor form", false, 2));
                // Returning here leaves Exit at its previous value and the state at Failed.
                State    = AELoadStepState.Failed;
                return;
            }

            State    = AELoadStepState.Initialized;
            Exit     = false;
        }
        #endregion

        protected override void ExecuteStep(AELoadStepResult rs)
        {
            // The check runs through ExecuteGuiStep with the Editor form, and the state it returns
            // becomes both the step state and the result state.
            State = ExecuteGuiStep(CheckSettingsAndShowWarnings, m_Editor, int.MaxValue);
            WriteResultFromState(State);

            rs.State = State;
        }

        protected override UMsgRow GetFailedMessage()
        {
            return new UMsgRow(new UMsgStr("Det lykkedes ikke at loade licensen og tjekke, at de nødvendige resourcer var til stede"));
        }

        private AELoadStepState CheckSettingsAndShowWarnings()
        {
            // The Editor's license load and poller-state update run before the checks below, which
            // read ULLicense.Instance and the service client's status.
            m_Editor.LoadAndCheckLicense();
            m_Editor.UpdatePollerState();

            // Only this result is returned; the resource and SQL Server checks still run after a
            // license failure and never change the state.
            var retState = CheckLicenseForWorkStations();

            CheckComputerResources();
            CheckSqlServer();
            return retState;
        }

        private AELoadStepState CheckLicenseForWorkStations()
        {
            // No license, no license info or a demo license skips the limit check entirely and
            // counts as Success.
            if (ULLicense.Instance != null && ULLicense.Instance.LicenseInfo != null)
            {
                if (ULLicense.Instance.LicenseInfo.LicenseAndFileInfo.IsDemo == false)
                {
                    // Starting at ushort.MaxValue (65535) means that missing rights, or no active
                    // workstation-count permission, leave the limit practically open.
                    ushort iWorkstationsLicensed = ushort.MaxValue;

                    if (ULLicense.Instance.CurrentRights != null)
                    {
                        ProgramRight workstationsLicensedRight = ULLicense.Instance.CurrentRights.GetActivePermission(LicenseRight.LicenseWorkstationCount);
                        if (workstationsLicensedRight != null)
                        {
                            iWorkstationsLicensed = workstationsLicensedRight.RightValue;
                        }
                    }

                    // Without a command channel the active count stays 0, which never exceeds the
                    // limit.
                    int turnstileCount = 0;
                    if (ULServiceClient.UniqueInstance.Command != null)
                    {
                        turnstileCount = ULServiceClient.UniqueInstance.Command.ActiveExtraWorkstationCount();
                    }

                    // Example: a licensed value of 2 with 3 active extra workstations opens the
                    // license settings, shows the three-row error with 2 in red, stops the poller
                    // service and fails the step; 2 active workstations would pass.
                    if (turnstileCount > iWorkstationsLicensed)
                    {
                        m_Editor.ShowSettingsForm(UniLockObjectType.License, false);
                        var text = new UMessageText();
                        text.Add(new UMsgRow(new UMsgStr(UnilockResources.LicenseMessageWorkstations_PartA)));
                        text.Add(new UMsgRow(new UMsgStr(string.Format(UnilockResources.LicenseMessageWorkstations_PartB, iWorkstationsLicensed), null, null, Color.Red)));
                        text.Add(new UMsgRow(new UMsgStr(UnilockResources.LicenseMessageWorkstations_PartC)));
                        m_Editor.ShowMessageBox(text, 30, null, MessageBoxButtons.OK, MessageBoxIcon.Error);

                        if (ULServiceClient.UniqueInstance.PollerService != null)
                        {
                            ULServiceClient.UniqueInstance.PollerService.Stop();
                        }
                        return AELoadStepState.Failed;
                    }
                }
            }
            return AELoadStepState.Success;
        }

        private void CheckComputerResources()
        {
            bool showSystemResourceWarning = false;

            PLSystemResourcesInfo systemResourcesInfo;
            // The resource rows are only fetched and shown when the system status flags resources
            // as Warning and the data call succeeds; otherwise nothing is displayed.
            if (ULServiceClient.UniqueInstance.SystemStatus.Info.SystemResourcesStatus == SystemInfoItemStatus.Warning &&
                ULServiceClient.UniqueInstance.Data.GetSystemResourcesInfo(out systemResourcesInfo).IsOk)
            {
                var columns = new System.Collections.Generic.List<UMsgRow>();
                // The non-short-circuiting | makes both warning helpers run, so a low drive does
                // not hide a low database and each helper appends its own rows.
                bool warningsAdded = showSystemResourceWarning |
                                     AddWarningDriveSpaceLow     (systemResourcesInfo, columns) |
                                     AddWarningDatabaseSpaceLow  (systemResourcesInfo, columns);
                if (warningsAdded)
                {
                    // Two blank rows separate the warning rows from the tip rows that follow.
                    AddEmptyRows(columns);
                }

                // Again | is used instead of ||: all three tip helpers append their rows even when
                // warnings were already found, and the box is shown if any warning or tip was
                // added.
                if (warningsAdded |
                    AddTipDriveSpaceLow         (systemResourcesInfo, columns) |
                    AddTipBackupUnavailable     (systemResourcesInfo, columns) |
                    AddTipLogDbSpaceLow         (systemResourcesInfo, columns))
                {
                    var message = new UMessageText();
                    message.Add(new UMsgRow(new UMsgStr("UniLock installations pc'en er ved at løbe tør for ressourcer:")));
                    // Column headings for the label, used, free and capacity cells, which every
                    // warning row fills in the same order; tip rows use only the first column.
                    message.Add(new UMsgRow(new UMsgStr(""), new UMsgStr("Anvendt plads."), new UMsgStr("Ledig plads."), new UMsgStr("Kapacitet.")));
                    message.Add(columns);
                    m_Editor.ShowMessageBox(message, 60, null, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void CheckSqlServer()
        {
            SqlServerInfoMessage sqlServerInfo;
            // The obsolete check is silent when there is no command channel or when the server
            // info call returns false.
            if (ULServiceClient.UniqueInstance.Command != null && ULServiceClient.UniqueInstance.Command.GetSqlServerInfo(out sqlServerInfo))
            {
                if (sqlServerInfo.Obsolete)
                {
                    m_Editor.ShowMessageBox(string.Format(UnilockResources.SQL_SERVER_OBSOLETE, sqlServerInfo.VersionName), null, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Collects at most one row per drive name. The main drive comes first with used, free and
        /// total sizes, and a backup source or target on that same drive adds nothing more. Backup
        /// drives listed on their own show only free space, with empty used and capacity cells.
        /// </summary>
        private static bool AddWarningDriveSpaceLow(PLSystemResourcesInfo systemResourcesInfo, System.Collections.Generic.List<UMsgRow> text)
        {
            var byteConverter = new PrefixValue("Byte", UnitMultiplyer.One, PrefixType.SiPrefix);

            var sizes = new System.Collections.Generic.Dictionary<string, System.Tuple<string, string, string>>();
            if (systemResourcesInfo.DriveSpaceLow)
            {
                sizes.Add(systemResourcesInfo.DriveName, System.Tuple.Create(byteConverter.GetPrefixedValue<double>(systemResourcesInfo.DriveSpaceUsed, 2), byteConverter.GetPrefixedValue<double>(systemResourcesInfo.DriveSpaceAvailable, 2), byteConverter.GetPrefixedValue<double>(systemResourcesInfo.DriveTotalSize, 2)));
            }

            if (systemResourcesInfo.BackupSourceDriveSpaceLow && !sizes.ContainsKey(systemResourcesInfo.BackupSourceDriveName))
            {
                sizes.Add(systemResourcesInfo.BackupSourceDriveName, System.Tuple.Create(string.Empty, byteConverter.GetPrefixedValue<double>(systemResourcesInfo.BackupSourceDriveSpaceAvailable, 2), string.Empty));
            }

            // Example: main drive C low, backup source C low and backup target E low give two
            // rows, C with three values and E with only free space.
            if (systemResourcesInfo.BackupTargetDriveSpaceLow && !sizes.ContainsKey(systemResourcesInfo.BackupTargetDriveName))
            {
                sizes.Add(systemResourcesInfo.BackupTargetDriveName, System.Tuple.Create(string.Empty, byteConverter.GetPrefixedValue<double>(systemResourcesInfo.BackupTargetDriveSpaceAvailable, 2), string.Empty));
            }

            if (!sizes.Any())
                return false;

            foreach (var size in sizes)
            {
                // Each row holds the label, used space, free space in red and capacity, with the
                // size cells right-aligned.
                text.Add(new UMsgRow(new UMsgStr("'" + size.Key + "' drevet er ved at være fuld:"), new UMsgStr(size.Value.Item1, null, ContentAlignment.TopRight), new UMsgStr(size.Value.Item2, null, ContentAlignment.TopRight, Color.Red), new UMsgStr(size.Value.Item3, null, ContentAlignment.TopRight)));
            }
            return true;
        }

        /// <summary>
        /// Adds a Data row and a Log row when each database is low; both use DatabaseSizeLimit as
        /// the capacity cell, so the two rows show the same capacity.
        /// </summary>
        private static bool AddWarningDatabaseSpaceLow(PLSystemResourcesInfo systemResourcesInfo, System.Collections.Generic.List<UMsgRow> text)
        {
            var byteConverter = new PrefixValue("Byte", UnitMultiplyer.One, PrefixType.SiPrefix);

            var sizes = new System.Collections.Generic.Dictionary<string, System.Tuple<string, string, string>>();
            if (systemResourcesInfo.DataDbSpaceLow)
            {
                sizes.Add("Data", System.Tuple.Create(byteConverter.GetPrefixedValue<double>(systemResourcesInfo.DataDbSpaceUsed, 2), byteConverter.GetPrefixedValue<double>(systemResourcesInfo.DataDbSpaceAvailable, 2), byteConverter.GetPrefixedValue<double>(systemResourcesInfo.DatabaseSizeLimit, 2)));
            }

            if (systemResourcesInfo.LogDbSpaceLow)
            {
                sizes.Add("Log", System.Tuple.Create(byteConverter.GetPrefixedValue<double>(systemResourcesInfo.LogDbSpaceUsed, 2), byteConverter.GetPrefixedValue<double>(systemResourcesInfo.LogDbSpaceAvailable, 2), byteConverter.GetPrefixedValue<double>(systemResourcesInfo.DatabaseSizeLimit, 2)));
            }

            if (!sizes.Any())
                return false;

            foreach (var size in sizes)
            {
                text.Add(new UMsgRow(new UMsgStr(size.Key + "-databasen er ved at være fuld:"), new UMsgStr(size.Value.Item1, null, ContentAlignment.TopRight), new UMsgStr(size.Value.Item2, null, ContentAlignment.TopRight, Color.Red), new UMsgStr(size.Value.Item3, null, ContentAlignment.TopRight)));
            }
            return true;
        }

        private static void AddEmptyRows(System.Collections.Generic.List<UMsgRow> text)
        {
            text.Add(new UMsgRow(new UMsgStr("")));
            text.Add(new UMsgRow(new UMsgStr("")));
        }

        /// <summary>
        /// Builds the suffix from whichever backup drives are low, source before target. With
        /// source D and target E both low, the row reads "...backup fra 'D' drevet til 'E' drevet."
        /// in red. When no backup drive is low the builder stays empty and nothing is added.
        /// </summary>
        private static bool AddTipBackupUnavailable(PLSystemResourcesInfo systemResourcesInfo, System.Collections.Generic.List<UMsgRow> text)
        {
            var sb = new StringBuilder();
            if (systemResourcesInfo.BackupSourceDriveSpaceLow)
            {
                sb.Append(" fra '" + systemResourcesInfo.BackupSourceDriveName + "' drevet");
            }

            if (systemResourcesInfo.BackupTargetDriveSpaceLow)
            {
                sb.Append(" til '" + systemResourcesInfo.BackupTargetDriveName + "' drevet");
            }

            if (sb.Length == 0) 
                return false;

            text.Add(new UMsgRow(new UMsgStr(string.Format("På grund af pladsmangle, kan UniLock ikke tage backup{0}.", sb), null, null, Color.Red)));
            return true;
        }

        /// <summary>
        /// Applies the same de-duplication as the drive warning (main drive, then backup source,
        /// then target) and emits one delete-files tip per distinct drive.
        /// </summary>
        private static bool AddTipDriveSpaceLow(PLSystemResourcesInfo systemResourcesInfo, System.Collections.Generic.List<UMsgRow> text)
        {
            var driveList = new System.Collections.Generic.List<string>();
            if (systemResourcesInfo.DriveSpaceLow)
            {
                driveList.Add(systemResourcesInfo.DriveName);
            }

            if (systemResourcesInfo.BackupSourceDriveSpaceLow && !driveList.Contains(systemResourcesInfo.BackupSourceDriveName))
            {
                driveList.Add(systemResourcesInfo.BackupSourceDriveName);
            }

            if (systemResourcesInfo.BackupTargetDriveSpaceLow && !driveList.Contains(systemResourcesInfo.BackupTargetDriveName))
            {
                driveList.Add(systemResourcesInfo.BackupTargetDriveName);
            }

            if (!driveList.Any()) return false;
            
            foreach (var drive in driveList)
            {
                text.Add(new UMsgRow(new UMsgStr("Slet unødvendige filer fra '" + drive + "' drevet.")));
            }
            return true;
        }

        private static bool AddTipLogDbSpaceLow(PLSystemResourcesInfo systemResourcesInfo, System.Collections.Generic.List<UMsgRow> text)
        {
            if (systemResourcesInfo.LogDbSpaceLow)
            {
                // The \r\n splits the tip over two lines inside one row.
                text.Add(new UMsgRow(new UMsgStr("Benyt evt. [Log-database oprydning] under [Indstillinger]\r\ntil at slette gamle logninger fra log-databasen.")));
                return true;
            }
            return false;
        }
    }
}
