/*
 * Turns a database result into the ErrorItem carried by a web API result object. ParseDbResult
 * hands the result to Handledbresult and stores what comes back on the object. Handledbresult
 * checks for a not-found exception first, then switches on the result code, logging through the
 * class logger when the code is unhandled or an exception travels with it.
 */
using System.Data;
using NLog;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.Models.DataAccessorResult
{
  public static class DataAccessorResultExtention
  {
    /// <summary>
    ///   Provided with the result, the method handles it, and sets
    ///   the related ErrorItem on the object.
    /// </summary>
    public static void ParseDbResult(this IDataAccessorResult obj, UniLockDBResult dbres)
    {
      // Assignment replaces any ErrorItem the object already held, so a second call keeps only the
      // latest mapping.
      obj.ErrorItem = Handledbresult(dbres);
    }

    private static ErrorItem Handledbresult(UniLockDBResult dbres)
    {
      // This check runs before the switch: when the result carries an exception whose type name
      // equals ObjectNotFoundException's full name, NotFound with that exception's message wins,
      // whatever the result code is.
      if (dbres.IsException && dbres.UException.ExceptionType == typeof (ObjectNotFoundException).FullName)
        return new ErrorItem(ErrorCodes.NotFound, dbres.UException.Message);

      // Each known code maps to one error code and a fixed message; where a third string is passed
      // it names a field, such as Device.Identification.Polling.IdNumber.
      switch (dbres.Result)
      {
        case UniLockDBResultEnums.DBMissingValue_Name:
          return new ErrorItem(ErrorCodes.RequiredValueNull, "[Name] should not be empty");
        case UniLockDBResultEnums.DBObjectNameAlreadyInuse:
          return new ErrorItem(ErrorCodes.NameAlreadyInUse, "[Name] has to be unique", "Name");
        case UniLockDBResultEnums.DBPinCodeAlreadyInUse:
          return new ErrorItem(ErrorCodes.PinAlreadyInUse, "[PinCode] has to be unique", "PINCode.Value");
        case UniLockDBResultEnums.DBIDNumberAlreadyInUse:
          return new ErrorItem(ErrorCodes.IdNumberAlreadyInUse, "[IdNumber] has to be unique",
            "Device.Identification.Polling.IdNumber");
        case UniLockDBResultEnums.DBGUIDAlreadyInUse:
          return new ErrorItem(ErrorCodes.GuidAlreadyInUse, "[Guid] has to be unique");
        case UniLockDBResultEnums.DBKeyAlreadyInUse:
          return new ErrorItem(ErrorCodes.KeyAlreadyInUse, "[Data] has to be unique", "Keys");
        case UniLockDBResultEnums.DBObjectNotFound:
        // Both codes share one NotFound item, which carries no message.
        case UniLockDBResultEnums.DBAllreadyDeletedAlias:
          return new ErrorItem(ErrorCodes.NotFound);
        case UniLockDBResultEnums.DBObjectInUse:
          return new ErrorItem(ErrorCodes.ObjectInUse, "The object you are trying to delete is currently in use by other objects");
        case UniLockDBResultEnums.DBExistingRessource:
          return new ErrorItem(ErrorCodes.ExistingRessource, "The ressource already exists");
        case UniLockDBResultEnums.DBTooManyKeysToSaveSetup:
          return new ErrorItem(ErrorCodes.TooManyKeys, "The ressource has too many active keys, to save this setup");
        case UniLockDBResultEnums.CannotEliminateGroupWithKeys:
          return new ErrorItem(ErrorCodes.CannotDeleteGroupWithKeys, "A group with members cannot be deleted");
        case UniLockDBResultEnums.DBCannotEliminateMultipleKeys:
          return new ErrorItem(ErrorCodes.DublicateKeys, "Can not have multiple [Key] wtih the same [Data]", "Keys");
        case UniLockDBResultEnums.DBTooManyEffectiveChanges:
          // The 1000 appears only in the message text; no count is compared here.
          return new ErrorItem(ErrorCodes.TooManyEffectiveChanges,
            "Exceeded maximum amount of 1000 effective changes for [Members] per request");
        // In this case and the validation case, an attached exception is logged before mapping; a
        // result without one maps silently.
        case UniLockDBResultEnums.DBUnknownError:
          if (dbres.IsException) m_logger.Error(dbres.UException);
          return new ErrorItem(ErrorCodes.UnknownError, "an error has occured");
        case UniLockDBResultEnums.DBModelValidationError:
          if (dbres.IsException) m_logger.Error(dbres.UException);
          return new ErrorItem(ErrorCodes.ValidationError, "Validationerror has occured");
        // A code not listed above is logged by name, plus any exception, and reported as
        // UnknownError, the same as DBUnknownError.
        default:
          m_logger.Error($"Missing resulthandling for type of {dbres.Result}");
          if (dbres.IsException) m_logger.Error(dbres.UException);
          return new ErrorItem(ErrorCodes.UnknownError, "an error has occured");
      }
    }

    private static Logger m_logger = LogManager.GetCurrentClassLogger();
  }
}
