/*
 * Inspects and manages the network share of the program install root folder. Each method creates
 * its own Shares helper, checks or changes the share of that one folder, and turns any exception
 * into a trace entry plus a default result. ShareProgramFolder and DeleteProgramShare use the same
 * fixed share name, and IsProgramFolderShareCorrect treats the folder as correctly shared only
 * under that name.
 */
using System;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Server.ULServer._1_ServiceLayer.Service.Admin;
using Syvoto.General.Management.SystemInfo;
using Types = Syvoto.UniLock.Common.Types;
using Syvoto.SharedLibrary.Exceptions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Admin
{    
    public class FolderSharingHandler : IFolderSharingHandler
    {
        /// <summary>
        /// On success shareName is the share's name converted by ToUNCPath with this machine's
        /// name; otherwise it stays null and the result is false.
        /// </summary>
        public bool IsProgramFolderShared(out string shareName)
        {
            bool result = false;
            shareName = null;

            try
            {
                ShareInfo info;
                Shares dirShare = new Shares();
                if (dirShare.IsFolderShared(Types.UnilockFolders.AppInstallRoot, out info))
                {
                    shareName = info.Name.ToUNCPath(System.Environment.MachineName, false);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 0, "AdminService::IsProgramFolderShared  Exception  {0}", new object[] { ex.ToString() });
            }

            return result;
        }

        /// <summary>
        /// Unlike IsProgramFolderShared, name and path come back unconverted and are filled
        /// whenever the helper returns share info, whatever the boolean result; otherwise they stay
        /// empty.
        /// </summary>
        public bool IsFolderShared(out string name, out string path)
        {
            name = string.Empty;
            path = string.Empty;
            
            bool result = false;

            try
            {
                ShareInfo info;
                Shares dirShare = new Shares();
                result = dirShare.IsFolderShared(Types.UnilockFolders.AppInstallRoot, out info);
                if (info != null)
                {
                    name = info.Name;
                    path = info.Path;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 0, "AdminServices::IsFolderShared  Exception  {0}", new object[] { ex.ToString() });
            }

            return result;
        }

        /// <summary>
        /// Looks the share up by name rather than by folder; path stays empty when no share is
        /// found or the lookup throws.
        /// </summary>
        public void GetShareInfo(string name, out string path)
        {
            path = string.Empty;

            try
            {
                Shares dirShare = new Shares();
                ShareInfo info = dirShare.GetShareInfo(name);
                if (info != null)
                {
                    path = info.Path;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 0, "AdminServices::GetShareInfo  Exception  {0}", new object[] { ex.ToString() });
            }
        }

        /// <summary>
        /// Result codes: NoError when a new share was created, FolderIsShared when the folder
        /// already has a share under any name (no second share is made), ShareNameInUse when the
        /// helper throws InvalidShareException, and SharingFailed for any other exception. The enum
        /// is returned as its ushort value.
        /// </summary>
        public ushort ShareProgramFolder()
        {
            ShareResultEnum result = ShareResultEnum.NoError;

            string folderName = Types.UnilockFolders.AppInstallRoot;
            Shares dirShare = new Shares();

            try
            {
                ShareInfo info;
                if (!dirShare.IsFolderShared(folderName, out info))
                {
                    dirShare.ShareFolder(folderName, "UniLock 2.0", "UniLock Adgangseditor programmappe", false);
                }
                else
                {
                    result = ShareResultEnum.FolderIsShared;
                }
            }
            catch (InvalidShareException ex)
            {
                result = ShareResultEnum.ShareNameInUse;
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 5, "AdminService::ShareProgramFolder  InvalidShareException  {0} - ShareNameInUse", new object[] { ex.ToString() });            
            }
            catch (Exception ex)
            {
                result = ShareResultEnum.SharingFailed;
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 5, "AdminService::ShareProgramFolder  Exception  {0}", new object[] { ex.ToString() });
            }

            return Convert.ToUInt16(result);
        }

        public void DeleteProgramShare()
        {
            try
            {
                Shares dirShare = new Shares();
                // Deletes by the fixed share name, not by folder, so a share of the folder under
                // another name is left in place; failures are only traced.
                dirShare.DeleteShare("UniLock 2.0");
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 0, "AdminServices::DeleteProgramShare  Exception  {0}", new object[] { ex.ToString() });
            }
        }

        public bool IsProgramFolderShareCorrect()
        {
            bool result = false;

            try
            {
                Shares dirShare = new Shares();
                ShareInfo info;
                if (dirShare.IsFolderShared(Types.UnilockFolders.AppInstallRoot, out info))
                {
                    // Ordinal comparison, so a share name that differs only in letter case counts
                    // as incorrect.
                    if (info.Name == "UniLock 2.0")
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceEvent(System.Diagnostics.TraceEventType.Critical, 0, "AdminServices::IsProgramFolderShareCorrect  Exception  {0}", new object[] { ex.ToString() });
            }

            return result;
        }
    }
}
