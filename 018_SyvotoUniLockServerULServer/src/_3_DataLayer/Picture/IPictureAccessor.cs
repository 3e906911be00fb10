/*
 * Declares access to picture libraries: loading a picture as a BitmapStream, listing a library's
 * structure and names, and checking access, existence and file extension. Each method reports its
 * status through UniLockDBResult.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.Imaging;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.Picture
{
  public interface IPictureAccessor
  {
    UniLockDBResult Load(out BitmapStream bitmapStream, string library, string subLibraryAndPictureName);
    /// <summary>
    /// These two methods fill a list the caller passes by ref rather than creating one through an
    /// out parameter.
    /// </summary>
    UniLockDBResult GetLibraryStructure(ref List<PathnameType> libraryStructure, string library);
    UniLockDBResult GetNames(ref List<FilenameType> names, string library);
    UniLockDBResult ValidateLibraryAccess(string library, PollerUserAccount userAccount);
    UniLockDBResult ValidatePictureExisting(string library, string subLibraryAndPictureName);
    /// <summary>
    /// Because the name is passed by ref, the caller's string may be rewritten in place.
    /// </summary>
    UniLockDBResult AddPictureExtensionIfMissing(ref string subLibraryAndPictureName, string library);
  }
}
