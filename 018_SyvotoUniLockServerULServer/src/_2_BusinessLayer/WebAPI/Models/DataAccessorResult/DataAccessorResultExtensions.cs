/*
 * Turns a database result into a single ErrorItem and stores it as the first error of an accessor
 * result, whose StatusCode then follows from it. An exception reported with the UnknownException
 * result is first matched by its full type name. Two known types map to specific codes; any other
 * type is logged and falls through to the result switch. Each result value then maps to an error
 * code with a fixed message, and unmapped values are logged and reported as UnknownError.
 */
using NLog;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CustomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult
{
    public static class DataAccessorResultExtensions
    {
        static readonly Logger m_logger = LogManager.GetCurrentClassLogger();

        public static void ParseDbResult(this IDataAccessorResult obj, UniLockDBResult dbres)
        {
            // Writes through the ErrorItem setter, that is, slot zero of Errors.
            obj.ErrorItem = HandleDbResult(dbres);
        }

        /// <summary>
        /// Every branch returns a new ErrorItem; none returns null.
        /// </summary>
        private static ErrorItem HandleDbResult(UniLockDBResult dbres)
        {
            //Exception Handling
            if (dbres.IsException && dbres.Result == UniLockDBResultEnums.UnknownException)
            {
                var exception = dbres.UException;
                // ExceptionType is a string, so it is compared with the full type name. For
                // example, ObjectNotFoundException becomes NotFound, which DataAccessorResult maps
                // to HTTP 404.
                if (dbres.UException.ExceptionType == typeof(System.Data.ObjectNotFoundException).FullName)
                    return new ErrorItem(ErrorCodes.NotFound, dbres.UException.Message);
                else if (dbres.UException.ExceptionType == typeof(System.Data.ReadOnlyException).FullName)
                    return new ErrorItem(ErrorCodes.ReadOnlyViolation, exception.Message);
                else
                {
                    // An unmatched exception type is logged by name and in full, then falls
                    // through to the switch, where UnknownException yields UnknownError.
                    m_logger.Error(("Missing exception handling for type of {exception}"), dbres.UException.ExceptionType);
                    m_logger.Error(dbres.UException);
                }

            }

            switch (dbres.Result)
            {
                //NotNull
                case UniLockDBResultEnums.NameNull:
                    return new ErrorItem(ErrorCodes.RequiredValueNull, "[Name] should not be empty");
                case UniLockDBResultEnums.NameDuplicate:
                    // Some mappings pass a third string, such as "Name", "Keys" or
                    // "PINCode.Value"; GuidDuplicate and NameNull pass none.
                    return new ErrorItem(ErrorCodes.NameAlreadyInUse, "[Name] has to be unique", "Name");
                case UniLockDBResultEnums.UsernameDuplicate:
                    return new ErrorItem(ErrorCodes.UsernameAlreadyInUse, "[Username] has to be unique", "Username");
                case UniLockDBResultEnums.PINDuplicate:
                    return new ErrorItem(ErrorCodes.PinAlreadyInUse, "[PinCode] has to be unique", "PINCode.Value");
                case UniLockDBResultEnums.IDNumberDuplicate:
                    return new ErrorItem(ErrorCodes.IdNumberAlreadyInUse, "[IdNumber] has to be unique", "Device.Identification.Polling.IdNumber");
                case UniLockDBResultEnums.GuidDuplicate:
                    return new ErrorItem(ErrorCodes.GuidAlreadyInUse, "[Guid] has to be unique");
                case UniLockDBResultEnums.KeyDuplicate:
                    return new ErrorItem(ErrorCodes.KeyAlreadyInUse, "[Data] has to be unique", "Keys");
                case UniLockDBResultEnums.KeyNotFound:
                // Both not-found results share NotFound, which DataAccessorResult turns into 404
                // whatever status was stored.
                case UniLockDBResultEnums.RootNotFound:
                    return new ErrorItem(ErrorCodes.NotFound);
                case UniLockDBResultEnums.RootInUse:
                    return new ErrorItem(ErrorCodes.ObjectInUse, "The ressource you are trying to delete is currently in use by other objects");
                case UniLockDBResultEnums.RootGuidDuplicate:
                    return new ErrorItem(ErrorCodes.ExistingRessource, "A ressource with that Guid already exists");
                case UniLockDBResultEnums.TooManyCredentials:
                    return new ErrorItem(ErrorCodes.TooManyKeys, "Ressource has too many active keys to save this setup");
                case UniLockDBResultEnums.GroupDeletionForbiddenDueToExistingGroupMembers:
                    return new ErrorItem(ErrorCodes.CannotDeleteGroupWithKeys, "A group with members cannot be deleted");
                case UniLockDBResultEnums.PersonWith2KeysDuplicate:
                    return new ErrorItem(ErrorCodes.DuplicateKeys, "Can not have multiple [Key] wtih the same [Data]", "Keys");
                case UniLockDBResultEnums.TooManyEffectiveChanges:
                    // The interpolated value is the constant 1000, so the message always reads
                    // "1000 effective changes".
                    return new ErrorItem(ErrorCodes.TooManyEffectiveChanges, $"Exceeded maximum amount of {1000} effective changes for [Members] per request");
                case UniLockDBResultEnums.StaticRoot_UnableToDelete:
                    return new ErrorItem(ErrorCodes.DeleteStaticOperator, "The Administrator cannot be deleted");
                case UniLockDBResultEnums.Permission:
                    return new ErrorItem(ErrorCodes.MissingRights, "You do not have the necessary rights to make these changes");
                case UniLockDBResultEnums.ValidationError:
                    return new ErrorItem(ErrorCodes.ValidationError, "Validationerror has occured");
                // Reached when the exception was logged above or when the result carries no
                // exception. It gives StatusCode 500, or 503 if ServiceUnavailable was stored.
                case UniLockDBResultEnums.UnknownException:
                    return new ErrorItem(ErrorCodes.UnknownError, "an error has occured");
                default:
                    // Any result value without a case lands here and is logged by value.
                    m_logger.Error("Missing resulthandling for type of {ResultType}", dbres.Result);
                    return new ErrorItem(ErrorCodes.UnknownError, "an error has occured");
            }
        }
    }
}
