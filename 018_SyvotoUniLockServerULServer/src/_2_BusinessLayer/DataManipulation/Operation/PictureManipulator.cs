/*
 * Serves picture-library requests: it lists the folder structure, lists picture names, and loads a
 * picture as bytes either by path or for a person. Each public method returns a UniLockDBResult,
 * while the private steps report failure by throwing DataManipulationException, which the public
 * methods catch and convert. A load resolves the library folder, checks access with the
 * card-handling poller account, checks that the picture exists, reads it, and marks the image when
 * the user-picture licence right is missing and not ignored. When a load that named a picture
 * yields no bytes, a generated error bitmap with the failure text is returned in its place. Person
 * loads derive the path from the person's master data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Imaging;
using Syvoto.SharedLibrary.Security;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.License;
using Syvoto.UniLock.Common.Types.DataContracts.Structs;
using Syvoto.UniLock.Common.Types.Imaging;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonPicturePathSetup;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Picture;
using PersistenceAction = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo.PersistenceAction;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class PictureManipulator : DataManipulatorBase, IPictureManipulator
    {
        /// <summary>
        /// This is read during person loads only when the environment setup has UseStamdataPicture
        /// set.
        /// </summary>
        readonly IPersonPicturePathSetupRepository m_PicturePathSetupRepository;

        public PictureManipulator(IBusinessLayerFactory bizLayerFactory, IPersonPicturePathSetupRepository picturePathSetupRepository) :
            base(bizLayerFactory)
        {
            this.m_PicturePathSetupRepository = picturePathSetupRepository;
        }

        public UniLockDBResult GetLibraryStructure(out List<PathnameType> libraryStructure, FolderType? baseLibrary)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            // The list starts empty and is filled by the accessor through ref, so a failure in an
            // earlier step returns an empty list.
            libraryStructure = new List<PathnameType>();

            try
            {
                // The steps run in order: resolve the folder, check access, read the structure.
                // Each step throws on failure, which skips the steps after it.
                GetPictureLibrary(out string library, baseLibrary);
                ValidateLibraryAccess(library);
                GetPictureLibraryStructure(ref libraryStructure, library);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.EXCEPTION_CAUGHT,
                    PersistenceAction.Read, PersistFactories.MessageInfo.Get(UnilockResources.LOAD_PICTURE_LIBRARY_STRUCTURE_FAILED),
                    FunctionFailSeverity.ERROR);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult GetNames(out List<FilenameType> names, string library)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            names = new List<FilenameType>();

            try
            {
                // Here the library string comes from the caller as is, not resolved from a folder
                // type, but access is still checked before the names are read.
                ValidateLibraryAccess(library);
                GetPictureNames(ref names, library);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.EXCEPTION_CAUGHT,
                    PersistenceAction.Read, PersistFactories.MessageInfo.Get(UnilockResources.LOAD_PICTURE_NAMES_FAILED),
                    FunctionFailSeverity.ERROR);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult Load(out byte[] picture, bool ignoreLicense, string subLibraryAndPictureName,
            FolderType? baseLibrary)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            picture = null;

            try
            {
                Load_Exe(out picture, ignoreLicense, subLibraryAndPictureName, baseLibrary);
            }
            catch (DataManipulationException ex)
            {
                // Unlike GetNames, a DataManipulationException is mapped to
                // OPEN_PERSISTENCE_FAILED. The exception's caption and message are kept, so the
                // error picture below can show that message.
                result = new UniLockDBResult(UniLockDBResultEnums.OPEN_PERSISTENCE_FAILED,
                    ex.Result.PersistenceCaption, ex.Result.PersistenceMessage, FunctionFailSeverity.ERROR);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.EXCEPTION_CAUGHT,
                    PersistenceAction.Read, PersistFactories.MessageInfo.Get(UnilockResources.LOAD_PICTURE_FAILED),
                    FunctionFailSeverity.ERROR);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            // An error picture is produced only when a name was requested. This also covers a
            // successful result with null bytes, which happens when the stream was null or not
            // Valid.
            if (!string.IsNullOrEmpty(subLibraryAndPictureName))
            {
                GetErrorPictureIfLoadFailed(ref picture, result);
            }

            return result;
        }

        public UniLockDBResult LoadForPerson(out byte[] picture, bool ignoreLicense, long personOid)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            picture = null;
            var picturePath = string.Empty;

            try
            {
                // An OID that is not a person returns EmptyResultSet with picture null. Returning
                // here also skips the error-picture step.
                if (UniLockOID.GetTypeFromOID(personOid) != UniLockObjectType.PERSON)
                {
                    return UniLockDBResult.EmptyResultSet;
                }

                GetSubLibraryAndPictureName(out picturePath, personOid);
                Load_Exe(out picture, ignoreLicense, picturePath, null);
            }
            catch (DataManipulationException ex)
            {
                // The mapping matches Load, but this path traces the exception at information
                // level.
                result = new UniLockDBResult(UniLockDBResultEnums.OPEN_PERSISTENCE_FAILED, 
                    ex.Result.PersistenceCaption, ex.Result.PersistenceMessage, FunctionFailSeverity.ERROR);
                SyvotoTrace.Tracer.TraceInformationWithMethodInfo($"DataManipulationException  {ex}");
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(ex, UniLockDBResultEnums.EXCEPTION_CAUGHT,
                    PersistenceAction.Read, PersistFactories.MessageInfo.Get(UnilockResources.LOAD_PICTURE_FAILED),
                    FunctionFailSeverity.ERROR);
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }

            // picturePath stays empty if resolution threw before assigning it or the person has no
            // path. In those cases no error picture is made and picture stays null.
            if (!string.IsNullOrEmpty(picturePath))
            {
                GetErrorPictureIfLoadFailed(ref picture, result);
            }

            return result;
        }

        #region Private members

        /// <summary>
        /// The accessor is fetched again from the factory on every use and is never cached.
        /// </summary>
        IPictureAccessor PictureAccessor => DatabaseFactory.GetDataLayerFactory().GetOperationFactory().GetPictureAccessor();

        void Load_Exe(out byte[] picture, bool ignoreLicense, string subLibraryAndPictureName,
            FolderType? baseLibrary)
        {
            // Reset so that a null or invalid stream leaves picture null, which the callers then
            // treat as a failed load.
            picture = null;
            GetPictureLibrary(out string library, baseLibrary);
            ValidateLibraryAccess(library);
            // Existence is checked before reading, so a missing file reports the not-found message
            // rather than the access-denied message LoadPicture uses.
            ValidatePictureExisting(library, subLibraryAndPictureName);

            using (BitmapStream pictureStream = LoadPicture(library, subLibraryAndPictureName))
            {
                if (pictureStream != null && pictureStream.Valid)
                {
                    // The licence marking runs before ToArray, so the returned bytes include it.
                    CheckAndWriteNoLicenseToPicture(pictureStream, ignoreLicense);
                    picture = pictureStream.ToArray();
                }
            }
        }

        /// <summary>
        /// Get library to load picture from
        /// </summary>
        /// <returns>If ok then returns library, else throws exception</returns>
        void GetPictureLibrary(out string library, FolderType? baseLibrary)
        {
            // An explicit folder type takes precedence over the picture path stored in the
            // environment setup.
            if (baseLibrary.HasValue)
            {
                library = UnilockFolders.GetFolder(baseLibrary.Value);
            }
            else
            {
                UniLockDBResult dbResultLoadEnvirObj = DataLayerWrapped.LoadEnvironmentSetup(out dbIndstillingsOmgivelse envirObj);
                if (!dbResultLoadEnvirObj.IsOk)
                {
                    // This throws when the environment setup fails to load, so envirObj is used
                    // only after a successful load.
                    DataManipulationException.Throw(PersistFactories.PersistInfo.Get(dbResultLoadEnvirObj,
                        PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.ENVIRONMENT_SETTINGS),
                        PersistFactories.MessageInfo.Get("LoadEnvironmentSetup")), FunctionFailSeverity.ERROR);
                }

                library = envirObj.GetPicturePath();
            }

            // Both branches are normalised so the returned library never ends with a trailing
            // backslash.
            UniLockFormatUtils.RemoveTrailingBackslash(ref library);
        }

        void ValidateLibraryAccess(string library)
        {
            DataLayerWrapped.LoadPollerUserAccount(
                PollerProgramFunction.CardHandling, out dbPollerUserAccount userAccount);

            // Access to the library is judged against the poller user account loaded for card
            // handling.
            UniLockDBResult dbResult = PictureAccessor.ValidateLibraryAccess(library,
                PollerUserAccountFactory.Get(userAccount));

            IPersistenceInfo persistenceInfo = PersistFactories.PersistInfo.Get(dbResult,
                PersistenceAction.WriteWithRollback,
                PersistFactories.MessageInfo.Get(UnilockResources.LOAD_PICTURE_FAILED_PATH_ACCESS_DENIED),
                PersistFactories.MessageInfo.Get($"{nameof(ValidateLibraryAccess)}  {nameof(library)}={{0}}", library));

            // ThrowConditional throws only when the check failed. The prepared persistence info
            // becomes the exception's content.
            DataManipulationException.ThrowConditional(!dbResult.IsOk, persistenceInfo,
                FunctionFailSeverity.ERROR);
        }

        void ValidatePictureExisting(string library, string subLibraryAndPictureName)
        {
            UniLockDBResult dbResult = PictureAccessor.ValidatePictureExisting(library, subLibraryAndPictureName);

            IPersistenceInfo persistenceInfo = PersistFactories.PersistInfo.Get(dbResult,
                PersistenceAction.Read,
                PersistFactories.MessageInfo.Get(UnilockResources.LOAD_PICTURE_FAILED_PICTURE_NOT_FOUND),
                PersistFactories.MessageInfo.Get(
                    $"{nameof(ValidatePictureExisting)}  {nameof(library)}={{0}}  {nameof(subLibraryAndPictureName)}={{1}}",
                    library, subLibraryAndPictureName));

            // A missing picture becomes an exception carrying the not-found message plus the
            // library and name for tracing.
            DataManipulationException.ThrowConditional(!dbResult.IsOk, persistenceInfo,
                FunctionFailSeverity.ERROR);
        }

        void GetPictureLibraryStructure(ref List<PathnameType> libraryStructure, string library)
        {
            UniLockDBResult dbResult = PictureAccessor.GetLibraryStructure(ref libraryStructure, library);

            IPersistenceInfo persistenceInfo = PersistFactories.PersistInfo.Get(dbResult,
                PersistenceAction.Read, PersistFactories.MessageInfo.Get(UnilockResources.LOAD_PICTURE_LIBRARY_STRUCTURE_FAILED),
                PersistFactories.MessageInfo.Get($"{nameof(GetPictureLibraryStructure)}  path={{0}}", library));

            DataManipulationException.ThrowConditional(!dbResult.IsOk, persistenceInfo,
                FunctionFailSeverity.ERROR);
        }

        void GetPictureNames(ref List<FilenameType> names, string library)
        {
            UniLockDBResult dbResult = PictureAccessor.GetNames(ref names, library);

            IPersistenceInfo persistenceInfo = PersistFactories.PersistInfo.Get(dbResult,
                PersistenceAction.Read, PersistFactories.MessageInfo.Get(UnilockResources.LOAD_PICTURE_NAMES_FAILED),
                PersistFactories.MessageInfo.Get($"{nameof(GetPictureNames)}  library={{0}}", library));

            DataManipulationException.ThrowConditional(!dbResult.IsOk, persistenceInfo,
                FunctionFailSeverity.ERROR);
        }

        BitmapStream LoadPicture(string library, string subLibraryAndPictureName)
        {
            BitmapStream pictureStream;

            // Any accessor failure here is reported with the access-denied message, not the
            // not-found one, since existence was already checked.
            UniLockDBResult dbResult = PictureAccessor.Load(out pictureStream, library, subLibraryAndPictureName);

            IPersistenceInfo persistenceInfo = PersistFactories.PersistInfo.Get(dbResult,
                PersistenceAction.Read, PersistFactories.MessageInfo.Get(UnilockResources.LOAD_PICTURE_FAILED_PICTURE_ACCESS_DENIED),
                PersistFactories.MessageInfo.Get($"{nameof(LoadPicture)}  {nameof(library)}={{0}}  {nameof(subLibraryAndPictureName)}={{1}}", 
                    library, subLibraryAndPictureName));

            DataManipulationException.ThrowConditional(!dbResult.IsOk, persistenceInfo,
                FunctionFailSeverity.ERROR);

            return pictureStream;
        }

        void CheckAndWriteNoLicenseToPicture(BitmapStream bitmapStream, bool ignoreLicense)
        {
            bool hasPictureRight =
                ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.USERPICTURE);
            // The image is altered only when the licence lacks USERPICTURE and the caller did not
            // ask to ignore the licence.
            if (!hasPictureRight && !ignoreLicense)
            {
                // The text names the licence module that carries the user-picture right.
                var text = string.Format(UnilockResources.LOAD_PICTURE_DENIED_LACKS_LICENSE,
                    ProgramLicense.GetModuleName((ushort)ProgramNumber.PCS125, 1 << 9,
                        LicenseRight.USERPICTURE));

                Bitmap bitmap = null;
                try
                {
                    bitmap = bitmapStream.Bitmap;

                    // The existing bitmap is filtered, overwritten with white text, and then
                    // stored back into the stream.
                    BitmapFilter.EdgeDetectConvolution(bitmap, 3, 4);
                    BitmapTextWriter.WriteTextOnExistingBitmap(ref bitmap, Color.White, text);
                    bitmapStream.Bitmap = bitmap;
                }
                catch (OutOfMemoryException)
                {
                    // If memory runs out while altering the image, the stream gets a new bitmap of
                    // the default person-picture size that holds only the text.
                    bitmapStream.Bitmap = BitmapTextWriter.WriteTextOnNewBitmap(GlobalConsts.DEFAULT_PERSON_PICTURE_SIZE, 
                        Color.Black, Color.White, text);
                }
                finally
                {
                    bitmap?.Dispose();
                }
            }
        }

        /// <summary>
        /// The environment setup decides how the path is built. The person's master data supplies
        /// the values in both branches.
        /// </summary>
        void GetSubLibraryAndPictureName(out string subLibraryAndPictureName, long personOid)
        {
            UniLockDBResult dbResultLoadEnvirObj = DataLayerWrapped.LoadEnvironmentSetup(
                out dbIndstillingsOmgivelse envirObj);

            if (!dbResultLoadEnvirObj.IsOk)
            {
                DataManipulationException.Throw(PersistFactories.PersistInfo.Get(dbResultLoadEnvirObj,
                    PersistenceAction.Read, PersistFactories.ObjectInfo.Get(UniLockObjectType.ENVIRONMENT_SETTINGS),
                    PersistFactories.MessageInfo.Get("LoadEnvironmentSetup")), FunctionFailSeverity.ERROR);
            }

            DataLayerWrapped.LoadMasterDataForPerson(out LDPersonMasterData masterData, personOid);

            if (envirObj.UseStamdataPicture)
            {
                //get the field which is used for NAS file name
                m_PicturePathSetupRepository.Load(out List<DomPersonMasterFieldSetup> picturePathSetups);

                // The path is built from the person's master-data fields named in the stored
                // setups. An extension is added only when a non-empty path results, checked
                // against the picture folder with its ending ensured.
                subLibraryAndPictureName = UniLockFormatUtils.GetPicturePath(masterData, picturePathSetups);
                if (!string.IsNullOrEmpty(subLibraryAndPictureName))
                {
                    PictureAccessor.AddPictureExtensionIfMissing(ref subLibraryAndPictureName,
                        envirObj.GetPicturePath().EnsurePathEnding());
                }
            }
            else
            {
                // Without the setup option, the path is read straight from the person's
                // picture-path master-data field.
                subLibraryAndPictureName = masterData.TryGetText(MasterDataFieldNumber.PICTURE_PATH);
            }
        }

        void GetErrorPictureIfLoadFailed(ref byte[] picture, UniLockDBResult dbResult)
        {
            try
            {
                // Bytes that were already loaded are left untouched. Only a null picture is
                // replaced.
                if (picture == null)
                {
                    // A failed result with a non-empty message supplies the text. Otherwise the
                    // generic load-failed text is used, for example when the result was OK but the
                    // stream was invalid.
                    string errorText = (!dbResult.IsOk && !string.IsNullOrEmpty(dbResult.PersistenceMessage))
                        ? dbResult.PersistenceMessage
                        : UnilockResources.LOAD_PICTURE_FAILED;

                    var error = BitmapTextWriter.WriteTextOnNewBitmap(GlobalConsts.DEFAULT_PERSON_PICTURE_SIZE,
                            SystemColors.ControlLightLight, Color.Red, errorText);

                    picture = ImageConversion.ImageToByteArray(error);
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", ex.ToString()));
            }
        }
        #endregion
    }
}
