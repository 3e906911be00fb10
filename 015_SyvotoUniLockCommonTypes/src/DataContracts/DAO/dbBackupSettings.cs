/*
 * Data contract for manual database backup settings: a custom folder, whether the default folder
 * is used instead, and whether subfolders are included, each setter mirrored into
 * m_ColumnNameObjects. BackupPath picks either the default application-data backup folder or the
 * custom one. IsClientFolderBackupValid checks a given path against the current operating system
 * and process elevation.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

using Syvoto.General.Management.SystemInfo;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.UAC;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DbTypes;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = Namespaces.DataContracts)]
    public class dbBackupSettings : dbBaseTypeDOM
    {
        private string m_ManualBackupFolder;
        private bool m_ManualBackupFolderIsDefault;
        private bool m_ManualBackupSubfolders;

        [DataMember]
        public string ManualBackupFolder
        {
            get { return m_ManualBackupFolder; }
            set { m_ColumnNameObjects["ManualBackupFolder"] = m_ManualBackupFolder = value; }
        }

        [DataMember]
        public bool ManualBackupFolderIsDefault
        {
            get { return m_ManualBackupFolderIsDefault; }
            set { m_ColumnNameObjects["ManualBackupFolderIsDefault"] = m_ManualBackupFolderIsDefault = value; }
        }

        [DataMember]
        public bool ManualBackupSubfolders
        {
            get { return m_ManualBackupSubfolders; }
            // The column key is "BackupSubfolders", not the property name.
            set { m_ColumnNameObjects["BackupSubfolders"] = m_ManualBackupSubfolders = value; }
        }

        public dbBackupSettings()
        {
            ObjectType = UniLockObjectType.BackupSettings;
            TypeName = "Databasebackup opsætning";
            ObjectName = TypeName;

            ManualBackupFolder = String.Empty;
            // The default flag starts true, so BackupPath ignores the empty ManualBackupFolder
            // until the flag is cleared.
            ManualBackupFolderIsDefault = true;
            ManualBackupSubfolders = false;
        }

        public string DefaultBackupPath
        {
            get { return UnilockFolders.GetFolder(FolderType.AppDataBackup); }
        }

        public string BackupPath
        {
            get { return m_ManualBackupFolderIsDefault ? DefaultBackupPath : m_ManualBackupFolder; }
        }

        /// <summary>
        /// Throws ArgumentException on null or empty input. A local-drive path is always accepted.
        /// A UNC or network-drive path is accepted as well, except on the Vista or Windows 8.x
        /// generations, where the process token must be fully elevated.
        /// </summary>
        public static bool IsClientFolderBackupValid(string BackupPath)
        {
            if (string.IsNullOrEmpty(BackupPath))
                throw new ArgumentException("Please supply a valid path string", "BackupPath");

            bool isOk = true;
            // The DriveInfo constructor can throw for a path it cannot resolve to a drive, so a UNC
            // path never reaches it.
            if (BackupPath.IsUNCPath() || new DriveInfo(BackupPath).DriveType == DriveType.Network)
            {
                WindowsOS wos = new WindowsOS();
                // On any other Windows generation, isOk stays true for network paths.
                if ((wos.Generation == WindowsOS.WindowsGeneration.WindowsVista) || 
                    (wos.Generation == WindowsOS.WindowsGeneration.Windows8x))
                {
                    isOk = WindowsUAC.GetElevationType() == TOKEN_ELEVATION_TYPE.TokenElevationTypeFull;
                }
            }
            return isOk;
        }
    }
}
