/*
 * Builds the absolute Windows paths and fixed web addresses the program uses for its folders and
 * configuration files. Most results start from one of two bases, the entry assembly's directory
 * (AppInstallRoot) or the machine-wide CommonApplicationData folder (AppDataRoot), and append
 * backslash-separated fragments. GetFolder calls itself to build deeper folders from their
 * parents, so moving a parent folder moves every folder below it. Nothing is cached: each call
 * reads the assembly location or special folder again, and nothing checks or creates the folders
 * on disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.IO;

namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// Static class to return UniLock reference paths
    /// </summary>
    public static class UnilockFolders
    {
        /// <summary>
        /// Get filename
        /// </summary>
        public static string GetFilename(UnilockFileType fileType)
        {
            // Starts empty, so a file type with no case below returns an empty string rather than
            // null.
            StringBuilder sb = new StringBuilder();

            switch (fileType)
            {
                // Each local config file sits directly in the data root, for example
                // CommonApplicationData\UniLock 2.0\Syvoto.cfg; the two web entries are fixed
                // absolute URLs that do not depend on any folder.
                case UnilockFileType.CfgSourceWebFilename:
                    sb = new System.Text.StringBuilder(GetFolder(FolderType.AppDataRoot));
                    sb.Append("\\SyvotoWeb.cfg");                    
                    break;

                case UnilockFileType.CfgSourceMediaFilename:
                    sb = new System.Text.StringBuilder(GetFolder(FolderType.AppDataRoot));
                    sb.Append("\\SyvotoMedia.cfg");
                    break;

                case UnilockFileType.CfgFilename:
                    sb = new System.Text.StringBuilder(GetFolder(FolderType.AppDataRoot));
                    sb.Append("\\Syvoto.cfg");
                    break;

                case UnilockFileType.CfgWebFilename:
                    sb = new System.Text.StringBuilder("http://www.vendor.example/cfg/syvoto.cfg");
                    break;

                case UnilockFileType.SyvotoUri:
                    sb = new StringBuilder("http://www.vendor.example/");
                    break;
            }

            return sb.ToString();
        }


        /// <summary>
        /// Get Normalized PathName for UniLock folders
        /// </summary>
        public static string GetFolder(FolderType folder)
        {
            // Starts empty, so a FolderType without a case returns an empty string; the fragments
            // appended below carry a leading backslash and no trailing one, so callers add their
            // own separator before a file name.
            StringBuilder sb = new StringBuilder();

            switch (folder)
            {
                case FolderType.AppFilesRoot:
                    sb.Append(AppInstallRoot);
                    sb.Append("");
                    break;

                // The RTSP player host ships beside the program.
                case FolderType.OnvifPlayerFolder:
                    sb.Append(AppInstallRoot);
                    break;

                case FolderType.AppFilesDoc:
                    sb.Append(AppInstallRoot);
                    sb.Append(GetFolder(FolderType.AppFolderDocumentation));
                    break;

                // Returns only the relative fragment \Documentation, not a full path; AppFilesDoc
                // prefixes it with the install root, so a caller using this case directly must
                // supply its own base.
                case FolderType.AppFolderDocumentation:
                    sb.Append("\\Documentation");
                    break;

                // Base of all data folders: CommonApplicationData plus \UniLock 2.0, typically
                // C:\ProgramData\UniLock 2.0 on Windows.
                case FolderType.AppDataRoot:
                    sb.Append(AppDataRoot);
                    sb.Append("\\UniLock 2.0");
                    break;

                case FolderType.AppDataData:
                    sb.Append(GetFolder(FolderType.AppDataRoot));
                    sb.Append("\\Data");
                    break;

                case FolderType.AppDataPictures:
                    sb.Append(GetFolder(FolderType.AppDataData));
                    sb.Append("\\Photo");
                    break;

                case FolderType.AppDataIDCard:
                    sb.Append(GetFolder(FolderType.AppDataData));
                    sb.Append("\\ID Card");
                    break;

                case FolderType.AppDataWeb:
                    sb.Append(GetFolder(FolderType.AppDataRoot));
                    sb.Append("\\WebServer");
                    break;

                case FolderType.AppDataDemo:
                    sb.Append(GetFolder(FolderType.AppDataRoot));
                    sb.Append("\\Data Demo");
                    break;

                case FolderType.AppDataDemoPictures:
                    sb.Append(GetFolder(FolderType.AppDataDemo));
                    sb.Append("\\Photo");
                    break;

                case FolderType.AppDataBackup:
                    sb.Append(GetFolder(FolderType.AppDataData));
                    sb.Append("\\Backup");
                    break;

                // Three levels of recursion: BackupPictures asks for Backup, which asks for Data,
                // which asks for Root, giving Root\Data\Backup\Photo.
                case FolderType.AppDataBackupPictures:
                    sb.Append(GetFolder(FolderType.AppDataBackup));
                    sb.Append("\\Photo");
                    break;

                case FolderType.AppDataTraceLog:
                    sb.Append(GetFolder(FolderType.AppDataRoot));
                    sb.Append("\\Trace");
                    break;

                case FolderType.AppFolderFirmware:
                    sb.Append(GetFolder(FolderType.AppDataRoot));
                    sb.Append("\\Firmware");
                    break;

                case FolderType.AppDataExport:
                    sb.Append(GetFolder(FolderType.AppDataData));
                    sb.Append("\\Export");
                    break;
                
                // Lies under the Data folder with the two segments Webserver\CustomPages, so it is
                // a different folder from AppDataWeb, which is Root\WebServer.
                case FolderType.AppDataCustomWebPages:
                    sb.Append(GetFolder(FolderType.AppDataData));
                    sb.Append("\\Webserver\\CustomPages");
                    break;

                case FolderType.AppDataRestore:
                    sb.Append(GetFolder(FolderType.AppDataData));
                    sb.Append("\\Restore");
                    break;

                // The four History cases below each build on this one, so Import, Maintenance,
                // WebAPI and UnitTest all land in Root\History\<name>.
                case FolderType.AppDataHistoryRoot:
                    sb.Append(GetFolder(FolderType.AppDataRoot));
                    sb.Append("\\History");
                    break;
                case FolderType.AppDataHistoryImport:
                    sb.Append(GetFolder(FolderType.AppDataHistoryRoot));
                    sb.Append("\\Import");
                    break;
                case FolderType.AppDataHistoryMaintenance:
                    sb.Append(GetFolder(FolderType.AppDataHistoryRoot));
                    sb.Append("\\Maintenance");
                    break;
                case FolderType.AppDataHistoryWebAPI:
                    sb.Append(GetFolder(FolderType.AppDataHistoryRoot));
                    sb.Append("\\WebAPI");
                    break;
                case FolderType.AppDataHistoryUnitTest:
                    sb.Append(GetFolder(FolderType.AppDataHistoryRoot));
                    sb.Append("\\UnitTest");
                    break;
            }

            return sb.ToString();
           
        }

        public static string AppInstallRoot
        {
            get
            {
                string pathName = Assembly.GetEntryAssembly().GetName().CodeBase;
                // Only the three-slash form is stripped; any other CodeBase form is passed to
                // GetDirectoryName as it stands.
                if (pathName.StartsWith("file:///"))
                {
                    pathName = pathName.Remove(0, 8);
                }
                return Path.GetDirectoryName(pathName);
            }
        }

        public static string AppDataRoot
        {
            get
            {
                // Machine-wide rather than per-user, so every account on the computer shares the
                // same data tree.
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
        }
    }
}
