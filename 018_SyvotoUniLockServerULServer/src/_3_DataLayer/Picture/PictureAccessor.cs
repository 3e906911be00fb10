/*
 * Reads picture libraries on local disks or UNC network shares and reports each outcome as a
 * UniLockDBResult instead of throwing. Every public method catches any exception, traces it and
 * returns Error with the exception attached, so callers branch on the result. Extension checks
 * share one fixed list of image extensions, compared without regard to case. The folder tree walk
 * numbers folders through a counter passed by reference, under one lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Net;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.Security;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.Imaging;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.Picture
{
    public class PictureAccessor : IPictureAccessor
    {
        /// <summary>
        /// Guards the recursive folder walk. C# locks are re-entrant, so the nested calls on the
        /// same thread take it again without blocking.
        /// </summary>
        private readonly object m_LockObject;

        public PictureAccessor()
        {
            m_LockObject = new object();
        }

        /// <summary>
        /// If the BitmapStream constructor throws, bitmapStream stays null. If it is constructed
        /// but reports itself invalid, the object is still handed back together with NotAllowed.
        /// </summary>
        public UniLockDBResult Load(out BitmapStream bitmapStream, string library, string subLibraryAndPictureName)
        {
            var result = UniLockDBResult.OK;
            bitmapStream = null;

            try
            {
                bitmapStream = new BitmapStream(library, subLibraryAndPictureName);

                if (!bitmapStream.Valid)
                {
                    result = UniLockDBResult.NotAllowed;
                }
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex));
            }

            return result;
        }

        /// <summary>
        /// Appends to the caller's list. The root gets ID 0 and parent -1, and folder IDs follow
        /// the depth-first visiting order.
        /// </summary>
        public UniLockDBResult GetLibraryStructure(ref List<PathnameType> libraryStructure, string library)
        {
            var result = UniLockDBResult.OK;

            try
            {
                var id = 0;
                var parentId = -1;
                CreateLibraryStructure(ref libraryStructure, library, parentId, ref id);
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex));
            }

            return result;
        }

        /// <summary>
        /// Lists only the files directly in the library, not those in subfolders, and appends them
        /// to the given list. A null list or a missing directory ends in Error.
        /// </summary>
        public UniLockDBResult GetNames(ref List<FilenameType> names, string library)
        {
            var result = UniLockDBResult.OK;

            try
            {
                var dir = new DirectoryInfo(library);
                var files = dir.GetFiles();
                names.AddRange(from file in files where ValidPictureExtension(file.Extension) select new FilenameType { Filename = file.Name, Size = file.Length });
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex));
            }

            return result;
        }

        public UniLockDBResult ValidateLibraryAccess(string library, PollerUserAccount userAccount)
        {
            var result = UniLockDBResult.OK;

            try
            {
                // A relative or unparsable path throws here and yields Error. A parsed path that
                // is not UNC returns OK without any further check.
                var uri = new Uri(library);
                if (uri.IsUnc)
                {
                    // The share is opened only to prove the account can reach it, and it is
                    // released again at the end of the using block.
                    using (var networkShareAccessor = ULNetworkShareAccessor.Access(library, userAccount))
                    {
                        if (networkShareAccessor == null)
                        {
                            result = UniLockDBResult.Error;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex));
            }

            return result;
        }

        public UniLockDBResult ValidatePictureExisting(string library, string subLibraryAndPictureName)
        {
            var result = UniLockDBResult.OK;

            try
            {
                // For a local path such as C:\pics the host check passes at once. For \\srv\share
                // the server must first answer a ping.
                if (ValidComputerName(library) == false || string.IsNullOrEmpty(subLibraryAndPictureName) || File.Exists(Path.Combine(library, subLibraryAndPictureName)) == false)
                {
                    result = UniLockDBResult.NotFound;
                }
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex));
            }

            return result;
        }

        public UniLockDBResult AddPictureExtensionIfMissing(ref string subLibraryAndPictureName, string library)
        {
            var result = UniLockDBResult.OK;

            try
            {
                // Tries the extensions in list order and keeps the first one that names an
                // existing file. For example, library D:\pics\ and name door1 tries
                // D:\pics\door1.bmp, then D:\pics\door1.exif, and so on. The probe joins library
                // and name with no separator added. If nothing matches, the name stays unchanged
                // and the result is still OK.
                if (ValidPictureExtension(Path.GetExtension(subLibraryAndPictureName)) == false)
                {
                    var picExtionSions = GetValidPictureExtensions();
                    foreach (var picExtionsion in picExtionSions)
                    {
                        if (File.Exists(string.Format("{0}{1}{2}", library, subLibraryAndPictureName, picExtionsion)))
                        {
                            subLibraryAndPictureName = string.Format("{0}{1}", subLibraryAndPictureName, picExtionsion);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result = UniLockDBResult.Error;
                result.Exception = ex;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex));
            }

            return result;
        }

        private bool ValidComputerName(string library)
        {
            // An empty host name means a local or rootless path, which counts as valid without a
            // network check.
            var result = GetComputerName(library);
            return string.IsNullOrEmpty(result) || PingChecker.IsAvaileable(result);
        }

        private string GetComputerName(string library)
        {
            // For \\srv\share\doors the root is \\srv\share. The loop cuts at the last slash while
            // that slash lies past index 1, leaving \\srv, whose last slash is at index 1, so the
            // loop stops. Drive-letter roots and a null root give an empty string.
            var result = Path.GetPathRoot(library);
            if (result == null)
            {
                result = string.Empty;
            }
            else if (result.StartsWith(@"\\"))
            {
                while (GetLastSlash(result) > 1)
                {
                    result = result.Substring(0, GetLastSlash(result));
                }
            }
            else
            {
                result = string.Empty;
            }
            return result;
        }

        private int GetLastSlash(string result)
        {
            return result.LastIndexOfAny(new[] { '/', '\\' });
        }

        private void CreateLibraryStructure(ref List<PathnameType> libraryStructure, string library, int parentId, ref int id)
        {
            lock (m_LockObject)
            {
                var pathnameType = new PathnameType
                {
                    ID = id,
                    ParentID = parentId,
                    Pathname = library
                    
                };

                libraryStructure.Add(pathnameType);

                var dir = new DirectoryInfo(library);
                var dirs = dir.GetDirectories();

                // Children record the current node's ID as their parent, and the shared counter is
                // incremented before each child. For example, a root with subfolders A and B,
                // where A holds A1, gives root=0, A=1, A1=2, B=3.
                parentId = id;

                if (dirs.GetLength(0) > 0)
                {
                    foreach (var dIr in dirs)
                    {
                        id++;
                        CreateLibraryStructure(ref libraryStructure, dIr.FullName, parentId, ref id);
                    }
                }
            }
        }

        private bool ValidPictureExtension(string extension)
        {
            // The extension must include the leading dot, as FileInfo.Extension and
            // Path.GetExtension return it. An empty extension never matches.
            return GetValidPictureExtensions().Any(e => string.Equals(e, extension, StringComparison.InvariantCultureIgnoreCase));
        }

        private List<string> GetValidPictureExtensions()
        {
            return new List<string>
            {
                ".bmp",
                ".exif",
                ".gif",
                ".jpg",
                ".jpeg",
                ".png",
                ".tif",
                ".tiff"
            };
        }
    }
}
