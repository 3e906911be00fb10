using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.WebAPI.CusomResponses.ResponseContent
{
    /// <summary>
    /// Unilock WebApi error types.
    /// Convention:
    ///     Policy code errors status code = 400 bad request. 
    ///     InvalidArgumentException don't have a status code. It will default to 501`Internal server error` 
    /// </summary>
    /// <remarks>
    /// The ErrorTypes will also contain any internal error.
    /// Internal errors will be registred as errors meaning that it is not a missing header or
    /// any other wrong done by the client.
    /// 
    /// The Owin Pipeline executes first in first out.
    /// The PolicyEnforcement class is the last thing executed to the payload.
    /// PolicyCode module is therefore encountering errors that are bubbled up from the server.
    /// 
    /// Examples are:
    ///     NotFoundException
    ///     DefaultNotImlemented ( Controller doesn't implement methodtype )
    ///     OperationCanceledException perhaps.
    /// 
    /// Adding a STATUS-CODE to the response may have unexpected behavior.
    /// AI would suggest that we map a STATUS-CODE to the internal exceptions and return that to the client.
    /// 
    /// This IS a very Bad idea!
    /// It may handle the issue but it will also:
    ///     - Expose STACKTRACE/INNER-EXCEPTIONS/EXCEPTION-MESSAGE.
    ///         This allows a malicious manipulator to template code and deduct vulnerabilities in the system.
    ///         We already return an Exception-message in the response. This exposes a lot of information already.
    ///     - Generate steady flow of error codes in the 500 range.
    ///         The bussinesscode may refactor arbitrarily due to new policies and such.
    ///         Avoid this by mapping SPECIFIC exceptions to STATUS-CODE instead of inner and generic exceptions.
    /// 
    /// Suggestions:
    ///     - If this become a pressing issue:
    ///     - Look at health monitering:
    ///     https://docs.microsoft.com/en-us/aspnet/core/signalr/healthmonitoring?view=aspnetcore-2.1
    /// 
    /// </remarks>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ErrorCodes
    {
        /// <summary>
        /// Serialized by name through StringEnumConverter and EnumMember. Renaming a member changes
        /// the API output, while reordering members leaves it unchanged.
        /// </summary>
        [EnumMember]
        NotImplemented,

        [EnumMember]  // 403 Forbidden
        MissingRights,

        [EnumMember]  // 401 unathorized
        InvalidCredentials,

        [EnumMember]  // Https is mandate. 
        RequireHttps, 

        [EnumMember]  // 415 unsupported media type
        EmptyRequest,

        [EnumMember]
        InvalidMediaType,

        [EnumMember] // GetById
        NotFound, 

        [EnumMember]
        UnknownError,

        [EnumMember]  // 422 Unproccessable Entity
        ValidationError,

        [EnumMember]
        InvalidGuid,
        
        [EnumMember]
        GuidAlreadyInUse,

        [EnumMember]
        IdNumberAlreadyInUse,

        [EnumMember]
        NameAlreadyInUse,

        [EnumMember]
        InvalidLenght,

        [EnumMember]
        ValueOutOfRange,

        [EnumMember]
        InvalidDate,

        [EnumMember]
        RequiredValueNull,

        [EnumMember]
        InvalidIdNumber,

        [EnumMember]
        PinAlreadyInUse,

        [EnumMember]
        KeyAlreadyInUse,
        
        [EnumMember]
        ExistingRessource, // 409

        [EnumMember]
        NameEmpty,

        [EnumMember]
        EnumMemberNotValid,

        [EnumMember]
        SerializationError,

        [EnumMember]
        FormatError,

        [EnumMember]
        InvalidArgument,

        [EnumMember]
        PeriodOverlap,

        [EnumMember]
        ObjectInUse,
        
        [EnumMember]
        DublicateKeys,

        [EnumMember]
        TooManyKeys,

        [EnumMember]
        TooManyEffectiveChanges,

        [EnumMember]
        CannotDeleteGroupWithKeys,
    }

    /// <summary>
    /// Also serialized by name. The trailing comments give the status codes listed for some
    /// members.
    /// </summary>
    [DataContract(Namespace = "http://syvoto.dk/datacontracts/2010/02/03")]
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ErrorType
    {
        [EnumMember] // return 500
        Internal,

        [EnumMember] // return 400
        SerializationError,

        [EnumMember]
        ValidationError,

        [EnumMember]
        AuthenticationError,

        [EnumMember]
        AuthorizationError,
    }
}
