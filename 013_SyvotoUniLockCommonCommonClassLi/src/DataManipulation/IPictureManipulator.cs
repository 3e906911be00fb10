using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
    /// <summary>
    /// Picture storage and lookup; pictures are exchanged as byte arrays. Libraries are addressed
    /// either as a string name or as a nullable FolderType base library. LoadForPerson resolves by
    /// person oid instead of by file name.
    /// </summary>
    public interface IPictureManipulator
    {
        /// <summary>
        /// A null baseLibrary is accepted, as FolderType is nullable here.
        /// </summary>
        UniLockDBResult GetLibraryStructure(out List<PathnameType> libraryStructure, FolderType? baseLibrary);

        /// <summary>
        /// The library is named by a string here rather than by FolderType.
        /// </summary>
        UniLockDBResult GetNames(out List<FilenameType> names, string library);

        /// <summary>
        /// Load a picture from storage, standard storage is a local folder, which path is configurable on the server. This can be over-ruled by setting a server to use the database as picture storage.
        /// Two identifications are available, subLibraryAndPictureName and baseLibrary. <br> </br>
        /// When using subLibraryAndPictureName come an extra identification of optional sub library is required. E.g. "Persons\\Employee.JPG" or EmployeeNumber\\EP123456.jpg where the backslash identifies a (optional) sub library. <br> </br>
        /// When using baseLibrary the result will be depending explicit base library, can be masterdata 1, masterdata 2, masterdata 3, masterdata 4 or masterdata 5. If none is supplied Masterdata1 will be default. Used for identifying based on masterdata and setup of program.<br> </br>
        /// Example "SSN\\2050920000.jpg", where 2050920000 is SSN (masterdata 2)<br> </br>
        /// The library structure is build up in the sanem way, however when supplying masterdata 2 option, the identitfier MUST not be used e.g. 2050920000.jpg and NOT SSN\\2050920000.jpg<br> </br>
        /// </summary>
        /// <param name="picture">Contains the loaded picture</param>
        /// <param name="ignoreLicense">Let's us opt-out from checking the license for whether the picture should be loaded or not</param>
        /// <param name="subLibraryAndPictureName">The name of the picture you want loaded - optionally including a sub library. Extension MUST be included</param>
        /// <param name="baseLibrary">Identifies the base library</param>
        UniLockDBResult Load(out byte[] picture,
            bool ignoreLicense,
            string subLibraryAndPictureName,
            FolderType? baseLibrary);

        /// <summary>
        /// Load the picture from database, if no picture is found EmptyPicture will return Everytime<br> </br>
        /// This manipulator uses advanced load, in order to return a picture in the following way:<br> </br>
        /// Replacing loading token with picture i.e. load PicturePath\Remove.jpg, where PicturePath is a stamdata token for stamdata having defined the path. If none is defined masterdata1 will be used.<br> </br>
        /// If masterdata1 has PicturePath\Remove.jpg, it will return that picture otherwise empty picture.<br> </br>
        /// Another possibility is having defined in masterdata6: \\\jpg\\%MasterData3%.jpg. Here you could have a Str123456.jpg stored at jpg folder<br> </br>
        /// This folder can be from another server not involving unishare folder at all.<br> </br>
        /// Path-masks are supported, store data in masterdata2 like PicturePath\*.jpg will load Str123456.jpg, notice the masterdata3 is not searched. If Mask has extra info. Str*.jpg, Str123456.jpg will return. if more than one are found they are prioritized:<br> </br>
        /// This means Str*.jpg takes presedence over *.jpg<br> </br>
        /// </summary>
        /// <param name="picture">The loaded image</param>
        /// <param name="ignoreLicense">Let's us opt-out from checking the license for whether the picture should be loaded or not</param>
        /// <param name="personOid">The person to load a in-database-picture for.</param>
        /// <returns></returns>
        UniLockDBResult LoadForPerson(out byte[] picture, bool ignoreLicense, long personOid);

    }
}
